using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Library.Dialog
{
    /// <summary>
    /// List of data (name - title) to check; shows the titles, gives back the checked names
    /// </summary>
    public class CheckedDataList : CheckedListBox
    {
        private List<string> _names = new List<string>();

        public CheckedDataList()
        {
            CheckOnClick = true;
        }

        public void Display(Dictionary<string, string> nameToTitle)
        {
            _names = nameToTitle.Keys.ToList();
            Items.Clear();
            foreach (string title in nameToTitle.Values)
                Items.Add(title);
        }

        public List<string> Data()
        {
            return CheckedIndices.Cast<int>().Select(i => _names[i]).ToList();
        }
    }
}
