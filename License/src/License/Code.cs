using System;

namespace License
{
    public class Code
    {
        /// <summary>
        /// Static and shared by every Code. Split treats each character of it as a separator.
        /// </summary>
        public static String SEPARATOR = "-";
        protected String _code;
        
        public  Code() {
            _code = "";
        }

        public Code(Code code)
        {
            _code = code._code;
        }

        public Code(string code)
        {
            _code = code;
            // Spaces and tabs are removed so that codes pasted with spacing still split and
            // checksum the same.
            _code = _code.Replace(" ", "");
            _code = _code.Replace("\t", "");
        }

        public override string ToString()
        {
            return _code;
        }
        /// <summary>
        /// Metoda IsValid stwierdza czy zachodzi przynajmniej jeden z warunkow:
        /// 1. kod jest pusty.
        /// 2. kod zawiera mniej niz 4 sekcje.
        /// </summary>
        /// <returns></returns>
        public virtual Boolean IsValid() {
            // Returns false when the code is empty or has fewer than four sections. E.g. "A-B-C"
            // has three sections and fails, while "A-B-C-D" passes.
            if (_code.Length == 0)
                return false;
            if (_code.Split(SEPARATOR.ToCharArray()).Length < 4)
                return false;
            return true;
        }
    }
}
