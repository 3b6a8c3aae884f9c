using System;
using System.IO;
using System.Linq;
using UserPC;

namespace License
{
    /// <summary>
    /// informacje na temat instalacji stanowiska odczytywane sa
    /// z rejestru. na kazdy komenent wygenerowany 
    /// wszystkie komponenty maja zwracac zero gdy nie jest 
    /// wykryta instalacja.
    /// </summary>
    public class InstallationStateReader:ApplicationStateReader
    {
        public InstallationStateReader(Apka app):base(app)
        {
        }
        /// <summary>
        /// mtoda sprawdza czy podanego typu pliki (zrx, zelx pdf) istnieja na stanowisku 
        /// na ktorym odczyt z rejestru zakonczyl sie bledem.
        /// sprzawdza takze czy istnieje wpis w sygnaturze dodanej do zainstalowanego programu.
        /// </summary>
        /// <returns></returns>
        public Boolean IsUnInstalled()
        {
            
            // A missing registry value counts as uninstalled before any files are checked.
            String path=UserPC.Rejestr.Read(getRegPath(), "Path"); 
            if (path == null)
                return true;

            // Finding any one of these file types is enough to report the application as
            // installed.
            if (hasFiles(path, "*zrx"))
                return false;
            if (hasFiles(path, "*zelx"))
                return false;
            if (hasFiles(path, "*pdf"))
                return false;
            return true;
        }

        private Boolean hasFiles(String path, String extension)
        {
            // Throws DirectoryNotFoundException when the path stored in the registry no longer
            // exists.
            if (Directory.EnumerateFiles(path,extension).Count() > 0)
                return true;
            return false;
        }
    }
}
