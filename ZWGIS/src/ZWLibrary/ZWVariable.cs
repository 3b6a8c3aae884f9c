/*
 * Reads and writes one host system variable by name as an int; GetAsInt passes the host's value
 * through Convert.ToInt32, so null gives 0 and non-numeric text throws.
 */
using System;
using ZwSoft.ZwCAD.ApplicationServices;

namespace ZWLibrary
{
    /// <summary>
    /// System variable of the host
    /// </summary>
    public class ZWVariable
    {
        private string _name;

        public ZWVariable(string name)
        {
            _name = name;
        }

        public int GetAsInt()
        {
            return Convert.ToInt32(Application.GetSystemVariable(_name));
        }

        public void Set(int value)
        {
            Application.SetSystemVariable(_name, value);
        }
    }
}
