using System;

namespace License
{
    /// <summary>
    /// Klasa <c>CodeComponent</c> odpowiada zwraca informacje uzyskane z kodu.
    /// Dotychczasowo swoja interpretacje kod zwracal na zasadzie wolanai roznyych
    /// metod <c>GetApplication</c>,<c>GetLicType</c> itp. Kod jednak pomimo swojej
    /// zlozonej formy jest atomowy a owych skladowych nie da sie uzyskac kazdej
    /// z osobna. Zajmspis enie dekompozycja kodu sa klasa <c>CodeExploded</c>.
    /// </summary> 
    public class CodeComponent:AppComponent
    {
        private CodeExploded _code;
        public CodeComponent()
        {
            // An empty code fails IsValid, so GetLicType returns LicUnknown.
            _code = new CodeExploded("");
        }

        public CodeComponent(String theCode)
        {
            _code = new CodeExploded(theCode);
        }
        
        /// <summary>
        /// metoda zwraca informacje o typie kodu.
        /// </summary>
        /// <returns></returns>
        public LicTypes GetLicType()
        {
            // Checks the code, including its checksum, before decoding, so an invalid code gives
            // LicUnknown instead of reaching explode.
            if (!_code.IsValid())
                return new LicUnknown();
            return _code.GetLicType();
        }
        /// <summary>
        /// Expects a code with at least four sections, because explode indexes sections 1 to 3
        /// directly.
        /// </summary>
        public TimeLicComponent GetTime()
        {
            return _code.GetTime();
        }

        public override string ToString()
        {
            return _code.ToString();

        }
    }
}
