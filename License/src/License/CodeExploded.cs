using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace License
{
    /// <summary>
    /// This class explodes code. Code is just a flat sequence of
    /// numbers and alphabet upcase signs. Class Exploade is
    /// used to transform it to logical compounds such like "Name Of Application"
    /// "version number", "type of licesne" etc.
    /// </summary>
    public class CodeExploded:Code
    {
        /// <summary>
        /// Null until the first explode. GetLicType and GetTime build the list lazily, while GetApp
        /// rebuilds it on every call.
        /// </summary>
        private List<AppComponent> _elems=null;
        public CodeExploded(String theCode):base(theCode)
        {
            
            
        }
        public CodeExploded(Code theCode) : base(theCode)
        {
        }

        /// <summary>
        /// Extracts information about type of license
        /// </summary>
        /// <returns></returns>
        public LicTypes GetLicType()
        {
            if (_elems == null)
                explode();

            foreach(var elem in _elems)
            {
                if (elem is LicTypes)
                    return (LicTypes)elem;
            }
            return new LicUnknown();
        }

        public TimeLicComponent GetTime()
        {
            if (_elems == null)
                explode();
            foreach(var elem in _elems)
            {
                if (elem is TimeLicComponent)
                    return (TimeLicComponent)elem;
            }
            return new UnlimitedLic();
        }
        /// <summary>
        /// The resulting order is fixed because GetApp reads by index: 0 seed, 1 time, 2 licence
        /// type, 3 application, 4 version, then an optional module, and the checksum last.
        /// </summary>
        private void explode()
        {
            //Create list of compenents
            _elems = new List<AppComponent>();
            //explode string onto one elements
            String[] els = _code.Split(SEPARATOR.ToCharArray());

            if (els.Length == 0)
                return;
            //no need to validate it here.

            //seed
            _elems.Add(new FixedValueAppComponent(els[0]));
            //time license
            _elems.Add(encodeTimeLicense(els[1]));
            //lic type
            String lic = els[2];
            //license type
            _elems.Add(explodeLicType(lic[0].ToString()));
            //application encoded in license file
            _elems.Add(explodeApplication(lic[1].ToString()));
            //which version
            _elems.Add(explodeVersion(lic.Substring(2, 2)));
            //module encoded as 4th hash
            if(lic.Length>4)
                _elems.Add(explodeModule(lic.Substring(4)));
            //rest of code is just a checksum
            _elems.Add(new FixedValueAppComponent(els[3]));
           
        }
        /// <summary>
        /// Metoda zwraca instancje Apka zawierajasca informacje o 
        /// wersji aplikacji i jej skadniku.
        /// </summary>
        /// <returns>Object of type <tyoe>Apka</tyoe></returns>
        public Apka GetApp()
        {
            //upewnij sie, ze kod byl eksplodowany
            explode();
            
            //2: Wersja i program wchodza w skald aplikacji - gdy jest ich 
            // mniej niz 2 - jest to kod nieprawidlowy
            if (_elems.Count < 5)
                throw new Exception("invalid code");
            //upewnij sie, ze elementy wchodzace w sklad aplikacji sa
            //prawidlowego typu.
            if (!(_elems[3] is AppName))
                throw new Exception("invalid code");
            AppName app = (AppName)(_elems[3]);
            if (!(_elems[4] is AppVer))
                throw new Exception("invalid code");
            AppVer ver = (AppVer)(_elems[4]);
            //tworz aplikacje.
            Apka app1 = new Apka(app, ver);
            //chce dodac modul: jezeli kod zawiera wiecej niz 5 elementow i 
            //element 5 jest modulem to go dodaj

            if (_elems.Count() > 5) {
                // Index 5 is the module only when section 2 is longer than four characters,
                // otherwise it is the checksum. Only a ModuleComponent is attached.
                if (_elems[5] is ModuleComponent)
                    app1.SetModule(_elems[5]);
            } 
            //zwroc wyjsciowa application
            return app1;
        }


        /// <summary>
        /// Funkcja przyjme za argument string hash, i zwraca
        /// typ licencji, ktory wystepuje w pierwszym peirwszym znaku 
        /// Hash string.
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        public TimeLicComponent encodeTimeLicense(String hash)
        {       
            //return object.
            //sprawdz pierwszy znak - jest on parzysty.
            // to oznacza, ze przekazany kod ma informacje
            // o kodzie czasowym i w tym stylu jest zapisana ilosc 
            //dni, po ktorej kod ma sie popsuc i trzeba go wychiprowac. 
            //
            if (IsDigit(hash[0]))
            {
                // informacje na temat tego ile czasu ma
                //dany kod funkcjonowac sa przedstawione
                // w kodzie szestadziesietnym. informacje
                //ta bede musial dodac do pewnej klasy TimeCode
                //ktora ta informacja jest w stanie interpretowac
                //obecnie nie ma nic
                return new UnlimitedLic();
                                
            }
            else
            {

                //informacja o czasie podzialem na 3 czesc: 1. okreslajaca
                //ze jest to kod okresowy, 3 okreslajaca czas trwania zapisany
                //w sytemie BCD pozostale 30 to losowe wartosci.
                //
                //1. interpretuje dopiero klasa code. To tutaj decyduje, czy
                // to baza danych czy nie.
                //2. ta wartosc interpretuje klasa tymczasowek.
                return new TimeBoxedLic((int)Library.UIMath.HexToDec(hash.Substring(1)));


            }

        }
        /// <summary>
        /// kazdy znak w codzie okres licenji to liczba 
        /// hex, Metoda sprawdza czy znak jest parzyste i zwraca wynik. TO
        /// ma jedna wade. Mozliwy jest przypadek gdy do dodawania ww. wartosci
        /// bedzie dodawana liczba wieksza niz 1. Wtedy jezli znak po tej operacji
        /// okaze sie parzysty kod zawsze bedzie kodem godzinowym.
        /// </summary>
        /// <param name="sign"></param>
        /// <returns></returns>
        private Boolean IsDigit(char sign)
        {
            
            // The bounds are exclusive, so only '1' to '8' return true. '0', '9' and 'A' to 'F'
            // take the time-boxed branch.
            if (sign > '0' && sign < '9')
                return true;
            return false;
            
        }
        /// <summary>
        /// Funkcja zwraca wyspecyfikowany typ licencji na podstawie 
        /// hasha otrzymanego z partala kodu. W pierwotnej wersji oddzielalem
        /// informacje o czasie. Teraz istnieje specyficzna klasa dla czasu 
        /// i klasa ta sie tym zajrzuy. 
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        private AppComponent explodeLicType(String hash)
        {
            //korporacyjna
            if (hash.Equals(new LicCommercial().GetHash()))
                return new LicCommercial();
            //edukacyjna
            if (hash.Equals(new LicEdu().GetHash()))
                return new LicEdu();
            //reseller
            if (hash.Equals(new LicReseller().GetHash()))
                return new LicReseller();
            //testowa
            if (hash.Equals(new LicTest().GetHash()))
                return new LicTest();
            //czasowa
            if (hash.Equals(new LicTime().GetHash()))
                return new LicTime();
            //inna
            return new LicUnknown();
        }

        /// <summary>
        /// interpretuje skladnik kodu opisujacego zestaw programow.
        /// jako argument funkcja przyjmuje znak zakodowany przez 
        /// jego hash.
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        private AppComponent explodeApplication(String hash)
        {
            // Matched against the second character of section 2. Application hashes must stay
            // unique among themselves.
            if (hash.Equals(new ZWTraffic().GetHash()))
                return new ZWTraffic();
            
            if (hash.Equals(new ZWTextile ().GetHash()))
                return new ZWTextile();
            
            if (hash.Equals(new ZWNesting ().GetHash()))
                return new ZWNesting();

            if (hash.Equals(new ZWToolbox ().GetHash()))
                return new ZWToolbox ();
            
            if (hash.Equals(new ZWMetric().GetHash()))
                return new ZWMetric();
          
            if (hash.Equals(new ZWGeo().GetHash()))
                return new ZWGeo();
            
            if (hash.Equals(new ZWDraft().GetHash()))
                return new ZWDraft();
            
            if (hash.Equals(new ZWDrill().GetHash()))
                return new ZWDrill();
            
            if (hash.Equals(new ZWBlocks().GetHash()))
                return new ZWBlocks();
            
            if (hash.Equals(new ZWBlockManager().GetHash()))
                return new ZWBlockManager();
            
            if (hash.Equals(new ZWGroupManager().GetHash()))
                return new ZWGroupManager();
            if (hash.Equals(new ZWBoostPack().GetHash()))
                return new ZWBoostPack();

            // An unknown character yields a FixedValueAppComponent, which GetApp rejects because
            // it is not an AppName.
            return new FixedValueAppComponent();
        }

        /// <summary>
        /// Metoda dekoduje jaka wersja zostala uzyta dla kodu
        ///edukacyjny itp
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        private AppComponent explodeVersion(String hash)
        {
            // Compares the two-digit hash, e.g. "23", not the year text used by AppVerFactory.
            if (hash.Equals(new Ver2018().GetHash()))
                return new Ver2018();
            if (hash.Equals(new Ver2019().GetHash()))
                return new Ver2019();
            if (hash.Equals(new Ver2020().GetHash()))
                return new Ver2020();
            if (hash.Equals(new Ver2021().GetHash()))
                return new Ver2021();
            if (hash.Equals(new Ver2022().GetHash()))
                return new Ver2022();
            if (hash.Equals(new Ver2023().GetHash()))
                return new Ver2023();
            if (hash.Equals(new Ver2024().GetHash()))
                return new Ver2024();
            if (hash.Equals(new Ver2025().GetHash()))
                return new Ver2025();
            if (hash.Equals(new Ver2026().GetHash()))
                return new Ver2026();
            if (hash.Equals(new Ver2027().GetHash()))
                return new Ver2027();
            // Keeps an unknown version string, but GetApp then throws because it is not an AppVer.
            return new FixedValueAppComponent(hash);
        }
        /// <summary>
        /// dekoduje czwarta sygnature kodu. na razie to tylko odmiana w fixed value
        /// ale beziemy rozszerzac
        /// </summary>
        /// <param name="hash"></param>
        /// <returns></returns>
        private AppComponent explodeModule(String hash)
        {
            // The result is never a ModuleComponent, so GetApp does not attach it.
            return new FixedValueAppComponent(hash);
        }

        

        override public Boolean IsValid()
        {
            if (!base.IsValid())
                return false;
            // The last section must equal the checksum that HashPartCalculator computes from the
            // first three sections.
            HashPartCalculator hpc =
                new HashPartCalculator(_code);
            
            String[] hashes = _code.Split(SEPARATOR.ToCharArray());
            
            if (hpc.GetHash() != hashes.Last())
                return false;
            return true;
        }

        public void Validate()
        {
            // An empty code is reported as EmptyCodeError before the general validity check, so
            // callers can tell the two apart.
            if (_code.Length == 0)
                throw new EmptyCodeError();
            if (!IsValid())
                throw new InvalidCodeError();
        }
    }
}
