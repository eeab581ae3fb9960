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
                ContainerListViewItem item = lvLista.Items.Add(kontrahent.Nazwa);
                item.Id = kontrahent.Kontr_id;
                item.SubItems[1].Text = kontrahent.Skrot;
                item.Tag = kontrahent;
            }
        }

        public CLKontrahent ZwrocWybranegoKontrahenta()
        {
            return (CLKontrahent)WybranyObiekt;
        }
    }
}
