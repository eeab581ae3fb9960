/*
 * Loads rows of the kontrahenci table into CLKontrahent objects through CLBaza.Czytaj, using one
 * shared row mapper, either a single row by id or all rows ordered by nazwa.
 */
using System.Collections.Generic;
using System.Linq;
using SelroTro.ObiektyDanych.Ustawienia;

namespace SelroTro.ObiektyDanych
{
    public class CLKontrahent
    {
        public int Kontr_id { get; set; }
        public string Nazwa { get; set; }
        public string Skrot { get; set; }

        private const string Zapytanie = "SELECT kontr_id, nazwa, skrot FROM kontrahenci";

        /// <summary>
        /// Reads columns by position, so it depends on the column order in Zapytanie; a NULL skrot
        /// becomes an empty string.
        /// </summary>
        private static CLKontrahent Wiersz(System.Data.IDataRecord r)
        {
            return new CLKontrahent { Kontr_id = r.GetInt32(0), Nazwa = r.GetString(1), Skrot = r.IsDBNull(2) ? "" : r.GetString(2) };
        }

        public static CLKontrahent ZaladujKontrahenta(int kontr_id)
        {
            // Returns null when no row has that id.
            return CLBaza.Czytaj(Zapytanie + " WHERE kontr_id = @p0", Wiersz, kontr_id).FirstOrDefault();
        }

        public static List<CLKontrahent> ZaladujKontrahentow()
        {
            return CLBaza.Czytaj(Zapytanie + " ORDER BY nazwa", Wiersz);
        }
    }
}
