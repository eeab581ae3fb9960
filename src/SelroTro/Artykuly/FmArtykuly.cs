using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych;
using SelroTro.Ogolne;

namespace SelroTro.Artykuly
{
    /// <summary>
    /// Lista artykułów; po ustawieniu Wybor_Enter służy do wyboru artykułu.
    /// </summary>
    public class FmArtykuly : FmWybor
    {
        public FmArtykuly(object o) : base("Artykuły")
        {
            lvLista.Columns.Add("Prefiks | Indeks", 150, SortDataType.AsText);
            lvLista.Columns.Add("Nazwa", 400, SortDataType.AsText);
            foreach (CLArtykul artykul in CLArtykul.ZaladujArtykuly())
            {
                ContainerListViewItem item = lvLista.Items.Add(artykul.PrefiksIndeks);
                item.Id = artykul.Art_id;
                item.SubItems[1].Text = artykul.Nazwa;
                item.Tag = artykul;
            }
        }

        public bool Wybor_Enter
        {
            get { return TrybWyboru; }
            set { TrybWyboru = value; }
        }

        public CLArtykul ZwrocWybranyArtykul()
        {
            return (CLArtykul)WybranyObiekt;
        }
    }
}
