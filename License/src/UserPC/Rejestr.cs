using Microsoft.Win32;

namespace UserPC
{
    public static class Rejestr
    {
        /// <summary>
        /// Odczyt wartosci z HKEY_LOCAL_MACHINE, null gdy brak klucza lub wartosci
        /// </summary>
        public static string Read(string keyPath, string valueName)
        {
            // A 32-bit process reads the WOW64 view of HKEY_LOCAL_MACHINE; a missing key gives
            // null rather than an exception.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyPath))
            {
                return key?.GetValue(valueName)?.ToString();
            }
        }
    }
}
