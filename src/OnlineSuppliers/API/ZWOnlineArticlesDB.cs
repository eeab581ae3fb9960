using System.Linq;
using OnlineSuppliers.API.Model;
using SelroTro.ObiektyDanych.Ustawienia;

namespace OnlineSuppliers.API
{
    /// <summary>
    /// Powiązania symboli towarów dostawców online z artykułami programu.
    /// </summary>
    public class ZWOnlineArticlesDB
    {
        private const string Zapytanie = "SELECT a.art_id, a.prefiks || a.indeks FROM artykuly a ";

        private static SimplePBRArticleDTO Pierwszy(string sql, params object[] parametry)
        {
            return CLBaza.Czytaj(Zapytanie + sql, r => new SimplePBRArticleDTO { Id = r.GetInt32(0), PrefixIndex = r.GetString(1) }, parametry)
                .FirstOrDefault();
        }

        public SimplePBRArticleDTO GetPBRSimpleArticleByOnlineSupplierSymbol(string symbol)
        {
            return Pierwszy("JOIN artykuly_dostawcow m ON m.art_id = a.art_id WHERE m.symbol = @p0", symbol);
        }

        public SimplePBRArticleDTO GetPBRSimpleArticle(string prefixIndex)
        {
            return Pierwszy("WHERE a.prefiks || a.indeks = @p0", prefixIndex);
        }

        public void SaveSupplierArticleIdMapping(int kontr_id, int art_id, string symbol)
        {
            CLBaza.Wykonaj("INSERT INTO artykuly_dostawcow (kontr_id, art_id, symbol) VALUES (@p0, @p1, @p2)", kontr_id, art_id, symbol);
        }

        /// <summary>
        /// Zmienia artykuł powiązany z symbolem; pozycja powiązana bez zapisanego symbolu (Stihl,
        /// po indeksie) dostaje powiązanie.
        /// </summary>
        public void UpdateSupplierArticleIdMapping(int kontr_id, int art_id, string symbol)
        {
            CLBaza.Wykonaj("INSERT INTO artykuly_dostawcow (kontr_id, art_id, symbol) VALUES (@p0, @p1, @p2) " +
                "ON CONFLICT (kontr_id, symbol) DO UPDATE SET art_id = EXCLUDED.art_id", kontr_id, art_id, symbol);
        }
    }
}
