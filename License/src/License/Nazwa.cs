namespace License
{
    /// <summary>
    /// Subclass hashes are compared with the second character of section 2, and ToString becomes
    /// the registry key segment.
    /// </summary>
    public class AppName : AppComponent
    {
    }
    /// <summary>
    /// klasa Zwtraffic implementuje wzorzec klasy nadrzednej.
    /// kazda z instancjonowanych klas skada sie z metod
    /// implementujacych wirtualna metoda getApp.
    /// 
    /// Zmiany w stosunku do pierwotnej koncepcji:
    /// 
    /// 1. proponowana pierwotnie wartoscia zwracana przez GetApp()
    ///    byly CPW CPS CPT. W nowej wiersji zwracane wartosci to
    ///    zbiory "Traffic" "Textile"... itd. 
    /// 2. nowa klasa wersji "KeyFile" zajmie sie interpretacja pryzlanego
    ///    lancucha znakow. Chodzi o to, aby nie wplywac na obecny kod.
    ///    lancuch znakow bidzie obslugiwany jak dotychczas.
    /// </summary>

    public class ZWTraffic : AppName
    {
        /// <summary>
        /// This text is a registry key name, so renaming it changes where installation data is
        /// looked up.
        /// </summary>
        public override string ToString()
        {
            return "ZWTraffic";
        }
        public override string GetHash()
        {
            return "D";
        }

    }

    public class ZWNesting : AppName
    {
        public override string ToString()
        {
            return "ZWNesting";
        }

        public override string GetHash()
        {
            return "N";
        }
    }

    public class ZWTextile : AppName
    {

        public override string ToString()
        {
            return "ZWTextile";
        }

        public override string GetHash()
        {
            return "L";
        }
    }

    public class ZWToolbox : AppName
    {

        public override string ToString()
        {
            return "ZWToolbox";
        }

        public override string GetHash()
        {
            return "T";
        }
    }

    public class ZWMetric : AppName {
        public override string ToString()
        {
            return "ZWMetric";
        }

        public override string GetHash()
        {
            return "P";
        }

    }

    public class ZWBlocks : AppName
    {
        public override string ToString()
        {
            return "ZWBlocks";
        }

        public override string GetHash()
        {
            return "B";
        }
    }

    public class ZWGeo: AppName
    {
        public override string ToString()
        {
            return "ZWGeo";
        }

        public override string GetHash()
        {
            return "E";
        }
    }

    public class ZWDrill : AppName
    {
        public override string ToString()
        {
            return "ZWDrill";
        }

        public override string GetHash()
        {
            return "K";
        }
    }
    public class ZWDraft : AppName
    {

        public override string ToString()
        {
            return "ZWDraft";
        }

        public override string GetHash()
        {
            return "W";
        }
    }

    public class ZWGroupManager : AppName
    {

        public override string ToString()
        {
            // Contains a space, and that space also appears in the registry path.
            return "Group Manager";
        }

        public override string GetHash()
        {
            return "R";
        }
    }

    public class ZWBlockManager : AppName
    {
        public override string ToString()
        {
            // Contains a space, and that space also appears in the registry path.
            return "Block Manager";
        }

        public override string GetHash()
        {
            return "M";
        }
    }

    public class ZWBoostPack:AppName {
        public override string ToString()
        {
            return "ZWBoostPack";
        }

        public override string GetHash()
        {
            return "S";
        }
    }
    public class ZWExtender : AppName
    {
        public override string ToString()
        {
            return "ZWExtender";
        }

        public override string GetHash()
        {
            return "X";
        }
    }
}
