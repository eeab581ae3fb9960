using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;

namespace SelroTro.Kontrahenci
{
    /// <summary>
    /// Wybór kontrahenta z listy kontrahentów.
    /// </summary>
    public class FmWyborKontr : FmWybor
    {
        public FmWyborKontr(int typ) : base("Wybór kontrahenta")
        {
            TrybWyboru = true;
            lvLista.Columns.Add("Nazwa", 400, SortDataType.AsText);
            lvLista.Columns.Add("Skrót", 150, SortDataType.AsText);
            foreach (CLKontrahent kontrahent in CLKontrahent.ZaladujKontrahentow())
            {
                DodajWiersz(kontrahent, kontrahent.Kontr_id, kontrahent.Nazwa, kontrahent.Skrot);
            }
        }

        public CLKontrahent ZwrocWybranegoKontrahenta()
        {
            return (CLKontrahent)WybranyObiekt;
        }
    }
}
