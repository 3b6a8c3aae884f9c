using System;
/// <summary>
/// <code>ZWTextileModules</code> opisuje moduly wystepujace w km textile. 
/// !--- POPRAWKA! Z powodu wprowadzenia licencji tematami moduly staly sie pseudo! -->
/// modulu moze: 
///   1. reprezentowac jakies urzadzenie. np. IO, wykrojcarka, Wykrojnik itd.
///   2. modul moze opisywac jakiejs treme, na zasadzie rozszerzen komponentu.
///      - rozszerzenie temy Grids() oferujaca obsluge siatek zachpi w skald km konstrukcyjna.
///   
/// </summary>
namespace License
{
    /// <summary>
    /// Modul ZWTextileBase jest symbolem systemu bazowego ZwTextile. 
    /// jest to jak na razie jedyny modul dostepny dla i jednym 
    /// z czynnikow umozliwiajacych oferoane UI.
    /// <p>
    /// Nie moze istniec licencja Pure ZWTextile bez tego modulu.
    /// </p>
    /// </summary>
    public class ZWTextileBase:ModuleComponent
    {
        /// <summary>
        /// This text becomes the module segment of the registry path, e.g. ...\ZWTextile\2023\Base.
        /// </summary>
        public override String ToString()
        {
            return "Base";
        }

        public override string GetHash()
        {
            return "C";
        }
    }

    public class ZWTextilePlot:ModuleComponent {
        public override String ToString()
        {
            return "Plot";
        }

        public override string GetHash()
        {
            return "P";
        }

    }

    public class ZWTextileLadiesGrids : ModuleComponent
    {
        public override String ToString()
        {
            return "LadiesGrids";
        }

        public override string GetHash()
        {
            // The hash has two characters. Module text is everything after the fourth character of
            // section 2, so longer hashes fit.
            return "LG";
        }
    }

    public class ZWTextileImport : ModuleComponent {
        public override String ToString()
        {
            return "Import";
        }

        public override string GetHash()
        {
            return "I";
        }
    }

    /// <summary>
    /// Derives from AppComponent rather than ModuleComponent, so CodeExploded.GetApp never attaches
    /// it as a module.
    /// </summary>
    public class ZWTrafficLT : AppComponent {
        public override String ToString()
        {
            return "LT";
        }

        public override string GetHash()
        {
            return "LT";
        }
    }

}
