using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace SelroTro.ModulBazowy
{
    /// <summary>
    /// Okno bazowe modułu programu wraz z jego opisem (nazwa, kod, typ, ikona).
    /// </summary>
    public class FmModulBazowy : Form
    {
        public string Nazwa { get; set; }
        public string Opis { get; set; }
        public string Wersja { get; set; }
        public bool Instalacja { get; set; }
        public string TypModulu { get; set; }
        public string Kod { get; set; }
        public Icon Ikona { get; set; }

        /// <summary>
        /// Ikony modułów według nazwy.
        /// </summary>
        public static Hashtable ListaIkon = new Hashtable
        {
            { "Dokumenty", new Icon(typeof(FmModulBazowy).Assembly.GetManifestResourceStream("SelroTro.ModulBazowy.Dokumenty.ico")) }
        };
    }
}
