using System;

using Library;
namespace License
{
    /// <summary>
    /// klasa TimeLicense - abstrakcyjna. Bazowa klasa Timelicense
    /// poniewaz istnieja dwie sklasyfikowane klasy TimeBoxedLicense,
    /// z ograniczneonym okresem trwania i unlimited
    /// </summary>
    public abstract class TimeLicComponent : AppComponent
    {
    }
    /// <summary>
    /// Klasa Kodu czasowego. Tak naprawde nia mozna tak powiedziec ze to kod,
    /// ale informacja, ze jest to kod czasowy.
    /// </summary>
    public class TimeBoxedLic : TimeLicComponent
    {
        
        /// <summary>
        /// The period is in days. It is written with X3, so three hex digits hold up to 4095 days.
        /// </summary>
        int _licPeriod;

        //date specifiing when instalationg was done
        DateTime _installDate;

        public TimeBoxedLic()
        {
            _licPeriod = 0;
        }
        /// <summary>
        /// przy implementacji tego konstruktora obawiam sie, ze bedziemy
        /// mieli mnostwo kodu do przerobienia. ten kod zakladal, ze jedyne
        /// kody ograniczone czasowo to kody demo
        /// </summary>
        /// <param name="licPeriod"></param>
        public TimeBoxedLic(int licPeriod)
        {
            _licPeriod = licPeriod;
        }
        public override string ToString()
        {
            return ExpirationDate().ToString("dd-MM-yyyy");
        }
        public DateTime ExpirationDate()
        {
            // _installDate is DateTime.MinValue until SetInstalationDate is called, so expiry is
            // counted from that date. E.g. 30 days after an install on 1 March gives 31 March.
            return _installDate+new TimeSpan(_licPeriod,0,0,0);
        }
        /// <summary>
        /// kod czasowy wyznaczony jest przez separatory, ktore opisuja
        /// zakodowany za ich pomoca kod czasowy:
        ///   - pierwszy znak zwykle z przezd. 10..16 wskazuje, ze jest to
        ///   kod ze znaczeniem czasu. powodem dla ktorego nie losujemy wwszytkich 
        ///   wartosci jest to, ze przy losowaniu jest mozliwosc otrzymania wartosci
        ///   opisujacej kod nieczasowy.
        ///   - drugi, trzeci i czwarty znak to kod wykodowany za pomoca systemu dzieisetnego.
        ///   Reszta kodu to losowo wygenerowany na podstwie zmiennej randomowej daty
        /// </summary>
        /// <returns></returns>
        public override String GetHash()
        {
            // The first character is drawn from 10 to 15 so that IsDigit in CodeExploded reads it
            // as time-boxed. Each call may differ in that character only.
            return UIMath.DecToHex(new Random().Next(10, 16), 1) + _licPeriod.ToString("X3");
        }
        public TimeSpan getLicensePeriod()
        {
            return new TimeSpan(_licPeriod, 0, 0, 0);
        }

        public void SetInstalationDate(DateTime dt)
        {
            _installDate = dt;
        }
    }
    /// <summary>
    /// Licencja nieokreslona 
    /// </summary>
    public class UnlimitedLic : TimeLicComponent
    {
        public override string GetHash()
        {
            // The first character is drawn from 1 to 8, the only range IsDigit accepts, so the
            // code decodes as unlimited.
            return UIMath.DecToHex(new Random().Next(1, 9), 1) + Randomize.calHex(4095);
        }

        public override string ToString()
        {
            return "---";
        }
    }
}
