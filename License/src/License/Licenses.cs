using System;

using Library;
namespace License
{
    /// <summary>
    /// Each subclass hash is a single letter compared with the first character of section 2 in
    /// CodeExploded.
    /// </summary>
    public abstract class LicTypes : AppComponent{    
    }
    /// <summary>
    /// Licencja korporacyjna jest to licencja instalowana dla 
    /// wspolaprac dla ktorych uzyskujemy udzial przychodach
    /// </summary>
    public class LicCommercial : LicTypes
    {
        public override String GetHash()
        {
            return "K";
        }
    }
    /// <summary>
    /// licencja resellera jest to licencja instalowana dla 
    /// wspolaprac dla ktorych nie uzyskujemy udzial przychodach
    /// </summary>
    public class LicReseller : LicTypes
    {
        public override String GetHash()
        {
            return "R";
        }
    }
    /// <summary>
    /// licencja Edu jest to licencja wydawana instytutom 
    /// oswietowywym.
    /// </summary>
    public class LicEdu : LicTypes
    {
        public override String GetHash()
        {
            return "E";
        }
    }
    /// <summary>
    /// licencja Czasowa. Jej charakterystyka to to, ze istnieje mozliwosc
    /// okreslenia periody, w jakim  ten kod jest wazny 
    /// oswietowywym.
    /// </summary>
    public class LicTime : LicTypes
    {
        /// <summary>
        /// The period does not affect GetHash, so every LicTime hashes to "C".
        /// </summary>
        int _licPeriod;
        public LicTime() {
            _licPeriod = 0;
        }
        public LicTime(int licPeriod) {
            _licPeriod = licPeriod;
        }
        public override String GetHash()
        {
            return "C";
        }
    }

    /// <summary>
    /// licencja testowa - licencja wydawana na podstawie zgloszenia.
    /// </summary>
    public class LicTest : LicTypes
    {
        public override String GetHash()
        {
            return "T";
        }
    }
    /// <summary>
    /// niepoprawny typ licenci. neiznany typ licencji/
    /// </summary>
    public class LicUnknown : LicTypes
    {
        /// <summary>
        /// Keeps the empty base hash, so no one-character section ever decodes to this type. It is
        /// only produced as a fallback.
        /// </summary>
        public LicUnknown()
        {
        }
    }
}
