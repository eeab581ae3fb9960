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
                DodajWiersz(artykul, artykul.Art_id, artykul.PrefiksIndeks, artykul.Nazwa);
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
