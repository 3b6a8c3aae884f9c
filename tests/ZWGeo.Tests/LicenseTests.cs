/*
 * Tests the license code classes. A code is put together from a seed, a time part and a license
 * part, followed by a checksum from HashPartCalculator. The tests decode such codes into
 * application, version, module, license type and time limit, reject codes that are altered, empty
 * or short, and match a checksum built from components against one built from text. They also
 * check version lookup by name and read the installation state from a registry key and the folder
 * that key names.
 */
using System;
using System.Collections;
using System.IO;
using License;
using Library;
using Microsoft.Win32;
using Xunit;

namespace ZWGeo.Tests
{
    public class LicenseTests
    {
        // kod: seed-czas-typ/aplikacja/wersja/modul-suma
        private static string MakeCode(string seed, string time, string lic)
        {
            // The checksum covers the three joined parts plus "-0", but the code itself ends with
            // the checksum in that place. For example, seed 1A2B, time A01E and license CE26 give
            // "1A2B-A01E-CE26-" followed by the hash of "1A2B-A01E-CE26-0".
            string hash = new HashPartCalculator(seed + "-" + time + "-" + lic + "-0").GetHash();
            return seed + "-" + time + "-" + lic + "-" + hash;
        }

        [Fact]
        public void TimeBoxedCode_DecodesIntoItsComponents()
        {
            string time = new TimeBoxedLic(30).GetHash();
            var code = new CodeExploded(MakeCode("1A2B", time, "CE26X"));

            // IsValid only reports the result, while Validate throws on a bad code, as the next
            // tests show. Here neither may fail.
            Assert.True(code.IsValid());
            code.Validate();
            // The code is written back out with ToString and parsed again through Code before its
            // application is read.
            Apka app = new Code(code.ToString()).GetApp();
            Assert.IsType<License.ZWGeo>(app.GetApp());
            Assert.IsType<Ver2026>(app.GetVersion());
            Assert.IsType<FullModule>(app.GetModule());
            Assert.IsType<LicTime>(code.GetLicType());
            var lic = Assert.IsType<TimeBoxedLic>(code.GetTime());
            Assert.Equal(TimeSpan.FromDays(30), lic.getLicensePeriod());
            lic.SetInstalationDate(new DateTime(2026, 1, 1));
            // Expiry is the installation date plus the period: 1 January 2026 plus 30 days gives
            // 31 January 2026.
            Assert.Equal(new DateTime(2026, 1, 31), lic.ExpirationDate());
        }

        [Fact]
        public void UnlimitedCode_HasNoTimeLimit()
        {
            var code = new CodeExploded(MakeCode("0F0F", new UnlimitedLic().GetHash(), "KB18"));
            Assert.True(code.IsValid());
            Assert.IsType<UnlimitedLic>(code.GetTime());
            Assert.IsType<LicCommercial>(code.GetLicType());
            Assert.IsType<Ver2018>(code.GetApp().GetVersion());
            Assert.IsType<FullModule>(code.GetApp().GetModule());
        }

        [Fact]
        public void ChangedChecksumOrEmptyCode_IsRejected()
        {
            string good = MakeCode("1A2B", "A01E", "CE26");
            // Replaces the last checksum character with one that always differs: '0' if it was
            // '9', otherwise '9'.
            string bad = good.Substring(0, good.Length - 1) + (good.EndsWith("9") ? "0" : "9");
            Assert.False(new CodeExploded(bad).IsValid());
            Assert.Throws<InvalidCodeError>(() => new CodeExploded(bad).Validate());
            Assert.Throws<EmptyCodeError>(() => new CodeExploded("").Validate());
            // A code with only seed and time is invalid, not empty.
            Assert.Throws<InvalidCodeError>(() => new CodeExploded("1A2B-A01E").Validate());
        }

        [Fact]
        public void ChecksumFromComponents_EqualsChecksumOfCode()
        {
            // The same separator component is placed twice in the list, just as '-' appears twice
            // in the text form.
            var sep = new FixedValueAppComponent(Code.SEPARATOR);
            var time = new FixedValueAppComponent(new TimeBoxedLic(90).GetHash());
            var parts = new ArrayList { new FixedValueAppComponent("77AC"), sep, time, sep,
                new LicEdu(), new License.ZWGeo(), new Ver2024() };
            string fromParts = new HashPartCalculator(parts).GetHash();
            Assert.Equal(4, fromParts.Length);
            // The component list and the joined text "77AC-<time>-EE24-0" must give the same
            // four-character checksum.
            Assert.Equal(new HashPartCalculator("77AC-" + time.GetHash() + "-EE24-0").GetHash(), fromParts);
        }

        [Fact]
        public void AppVerFactory_KnowsVersionsByName()
        {
            Assert.IsType<Ver2022>(AppVerFactory.FromString("2022"));
            Assert.IsType<Ver2027>(AppVerFactory.FromString("2027"));
            // Assert.Throws in xUnit needs the exact type, so an unknown version must throw a
            // plain Exception, not a subclass of it.
            Assert.Throws<Exception>(() => AppVerFactory.FromString("1999"));
        }

        [Fact]
        public void InstallationState_IsReadFromRegistry()
        {
            var app = new Apka(new License.ZWGeo(), new Ver2025());
            string key = @"SOFTWARE\SZANSA\ZWGeo\2025";
            // Passing false lets the delete pass quietly when the key is absent; with no key the
            // app counts as uninstalled.
            Registry.LocalMachine.DeleteSubKeyTree(key, false);
            Assert.True(new InstallationStateReader(app).IsUnInstalled());

            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            try
            {
                using (var k = Registry.LocalMachine.CreateSubKey(key))
                    k.SetValue("Path", dir);
                // A key whose Path names an empty folder still counts as uninstalled. Only once
                // help.pdf exists in that folder does it count as installed.
                Assert.True(new InstallationStateReader(app).IsUnInstalled());
                File.WriteAllText(Path.Combine(dir, "help.pdf"), "");
                Assert.False(new InstallationStateReader(app).IsUnInstalled());
            }
            finally
            {
                // The key and the temporary folder are removed even when an assertion above fails.
                Registry.LocalMachine.DeleteSubKeyTree(key, false);
                Directory.Delete(dir, true);
            }
        }
    }
}
