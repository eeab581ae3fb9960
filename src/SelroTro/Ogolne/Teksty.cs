/*
 * Loads numbered texts from a file beside the program into a static dictionary on the first
 * lookup; every later ZwrocTekst call is served from that dictionary.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace SelroTro.Ogolne
{
    /// <summary>
    /// Numerowane teksty programu, wczytywane z pliku Teksty.txt (numer|tekst) obok programu.
    /// </summary>
    public static class Teksty
    {
        private static Dictionary<int, string> _teksty;

        public static string ZwrocTekst(int numer)
        {
            if (_teksty == null)
            {
                // Each line splits only at its first '|', so "12|a|b" gives key 12 and text "a|b".
                // Lines without '|' are dropped, while a non-numeric or repeated number throws.
                _teksty = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Teksty.txt"))
                    .Select(linia => linia.Split(new[] { '|' }, 2))
                    .Where(pola => pola.Length == 2)
                    .ToDictionary(pola => int.Parse(pola[0]), pola => pola[1]);
            }
            string tekst;
            return _teksty.TryGetValue(numer, out tekst) ? tekst : "";
        }
    }
}
