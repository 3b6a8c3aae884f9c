using System;
using UserPC;

namespace License
{
    /// <summary>
    /// klasa zwracajaca informacje na temat stanu aplikacji. Jest klasa
    /// bazowa klasy zajmujaca sie odczytem informacji z rejestru.
    /// </summary>
    public class ApplicationStateReader:Apka
    {
        public ApplicationStateReader(Apka app):base(app)
        {
        }
        protected String getRegPath() {
            // E.g. ZWTextile with Ver2023 and FullModule ends in ...\ZWTextile\2023. With
            // ZWTextileBase, \Base is appended. The ToString values are the key names.
            String path = "SOFTWARE\\SZANSA\\"+_app.ToString()
                +"\\"+ _ver.ToString();
            if (_module.ToString().Length != 0)
                path = path + "\\" + _module.ToString();
            return path;
        
        }

    }
}
