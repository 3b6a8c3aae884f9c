/*
 * Checks the INI-style config classes and a DataGridView caret helper. The first test writes a
 * temporary file, reads it into sections with Config_Reader, saves a new section to the same path
 * with Config_Saver and reads it back, then points a reader at a missing file. The second test
 * places the caret in a text cell and then tries the same on a read-only grid.
 */
using System.IO;
using System.Windows.Forms;
using Library;
using Xunit;

namespace ZWGeo.Tests
{
    public class ConfigTests
    {
        [Fact]
        public void IniFile_IsReadIntoSectionsAndTypedValues()
        {
            string path = Path.GetTempFileName();
            // The whole first line is a comment. "name = Mapa ; opis" must lose its trailing ";
            // opis" and the spaces around '='. "show=+" must read as true. The url keeps its own
            // '=', so a line is split at its first '=' only.
            File.WriteAllLines(path, new[] { "; scale = skala [komentarz]", "[Main]", "name = Mapa ; opis", "scale=2.5",
                "count=12", "show=+", "", "[Other]", "name=Inna", "url=http://a/b?x=1" });
            Configs all = new Config_Reader(path).Configs;
            Assert.Equal(2, all.Count);
            // The lowercase "main" finds the [Main] section, so section lookup ignores case. Get
            // returns a list, and the test takes its first entry.
            Config main = all.Get("main")[0];
            Assert.Equal("Mapa", main.AsString("name"));
            Assert.Equal(2.5, main.AsDouble("scale"));
            Assert.Equal(12, main.AsInt("count"));
            Assert.True(main.AsBool("show"));
            Assert.Equal("", main.AsString("missing"));
            Assert.Equal("http://a/b?x=1", all.Get("Other")[0].AsString("url"));

            var cfg = new Config("Saved");
            cfg.Set("x", 1.25);
            cfg.Set("n", 3);
            // The file is read again after saving, and the double and int written by Set must come
            // back unchanged.
            new Config_Saver(path).Save(cfg);
            Config back = new Config_Reader(path).Configs.Get("Saved")[0];
            Assert.Equal(1.25, back.AsDouble("x"));
            Assert.Equal(3, back.AsInt("n"));

            string missing = null;
            // A missing file is not thrown as an error: its path goes to the FileNotFound callback
            // and Configs stays null.
            var reader = new Config_Reader(path + ".none") { FileNotFound = p => missing = p };
            Assert.Null(reader.Configs);
            Assert.Equal(path + ".none", missing);
        }

        [Fact]
        public void DataGrid_CaretIsPlacedInTextCell()
        {
            using (var form = new Form())
            {
                var grid = new DataGridView { Dock = DockStyle.Fill };
                grid.Columns.Add("a", "a");
                grid.Rows.Add("abcdef");
                form.Controls.Add(grid);
                // The grid sits on a shown form before its cell is made current and given the
                // caret.
                form.Show();
                grid.CurrentCell = grid.Rows[0].Cells[0];
                Assert.True(grid.SetCursorPosition(3));
                // SetCursorPosition must have put the current cell into edit mode, because the
                // editing control is then a TextBox with the caret at 3 and nothing selected.
                var box = (TextBox)grid.EditingControl;
                Assert.Equal(3, box.SelectionStart);
                Assert.Equal(0, box.SelectionLength);

                // a read-only cell cannot be edited: no caret to place
                grid.EndEdit();
                // EndEdit leaves edit mode first, so the read-only switch applies and there is no
                // caret to place.
                grid.ReadOnly = true;
                Assert.False(grid.SetCursorPosition(1));
            }
        }
    }
}
