/*
 * Turns a version display string into a new instance of the matching AppVer subclass. It compares
 * the input with each class's ToString in turn, from 2019 to 2027. The match is exact and
 * case-sensitive, so "2023" gives Ver2023, while " 2023" or the two-digit hash "23" matches
 * nothing. Any unmatched input ends in a thrown Exception.
 */
using System;


namespace License
{
    /// <summary>
    /// Klasa AppVerFactory zwraca obiekt typu AppVer. Na podstawie
    /// przyslanego wejscia.
    /// </summary>
    public class AppVerFactory
    {
        public static AppVer FromString(String ver)
        {
            if (ver.Equals(new Ver2019().ToString()))
                return new Ver2019();
            
                if (ver.Equals(new Ver2020().ToString()))
                return new Ver2020();

            if (ver.Equals(new Ver2021().ToString()))
                return new Ver2021();

            if (ver.Equals(new Ver2022().ToString())) 
                return new Ver2022();

            if (ver.Equals(new Ver2023().ToString())) 
                return new Ver2023();

            if (ver.Equals(new Ver2024().ToString())) 
                return new Ver2024();

            if (ver.Equals(new Ver2025().ToString())) 
                return new Ver2025();

            if (ver.Equals(new Ver2026().ToString())) 
                return new Ver2026();

            if (ver.Equals(new Ver2027().ToString())) 
                return new Ver2027();


            throw new Exception("Niepoprawna wersja ");
        }
    }
}
