using System.Collections.Generic;
using SelroTro.ObiektyDanych.Ustawienia;

namespace SelroTro.ObiektyDanych
{
    public class CLArtykul
    {
        public int Art_id { get; set; }
        /// <summary>
        /// Prefiks i indeks artykułu zapisane razem, np. "STI" i "1234" dają "STI1234".
        /// </summary>
        public string PrefiksIndeks { get; set; }
        public string Nazwa { get; set; }

        public static List<CLArtykul> ZaladujArtykuly()
        {
            return CLBaza.Czytaj("SELECT art_id, prefiks || indeks, nazwa FROM artykuly ORDER BY 2",
                r => new CLArtykul { Art_id = r.GetInt32(0), PrefiksIndeks = r.GetString(1), Nazwa = r.GetString(2) });
        }
    }
}
