/*
 * Exercises the online-invoice windows against the stub service and the test database. The
 * constructor publishes three invoices, and each test opens FmOnlineInvoices or the supplier
 * chooser, downloads through the date pickers and waits for the background item check. The tests
 * then inspect row colours, item links and the delivery rows written by import. Green marks an
 * invoice or item whose every position maps to an article; red marks one that does not.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using OnlineSuppliers.Structures.Dto;
using SelroTro.Dokumenty;
using SelroTro.Komponenty.TreeList;
using SelroTro.ObiektyDanych.Dostawa;
using SelroTro.ObiektyDanych.Ustawienia;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Faktury dostawców online: wybór dostawcy, pobranie, sprawdzenie i powiązanie pozycji, import.
    /// </summary>
    public class FakturyOnlineTests : TestyOkien
    {
        /// <summary>
        /// Id of the contractor Alfa, created again for each test; ids restart after every
        /// truncate.
        /// </summary>
        private readonly int _alfa;

        public FakturyOnlineTests()
        {
            // Runs after the base constructor has emptied the tables and the service data, so
            // these invoices replace the empty list. FV/1 and FV/2 fall inside the range that
            // Pobierz asks for; FV/3 falls outside it.
            _alfa = Kontrahent("Alfa");
            DaneSerwisu(
                Faktura("FV/1", "2026-12-01", Pozycja("A1"), Pozycja("A2")),
                Faktura("FV/2", "2026-12-05", Pozycja("A1"), Pozycja("B9")),
                Faktura("FV/3", "2026-11-02", Pozycja("A1")));
        }

        /// <summary>
        /// Sets the from and to pickers, which are found by control name inside the given panel.
        /// </summary>
        private static void Daty(Control panel, DateTime od, DateTime @do)
        {
            ((DateTimePicker)panel.Controls["DataOd"]).Value = od;
            ((DateTimePicker)panel.Controls["DataDo"]).Value = @do;
        }

        /// <summary>
        /// Pobranie faktur dostawcy z grudnia 2026 i zaczekanie na koniec sprawdzania pozycji.
        /// </summary>
        private static ContainerListView Pobierz(FmOnlineInvoices okno, int kontr_id, bool czekaj = true)
        {
            // The provider combo is bound by contractor id, so setting SelectedValue picks the
            // provider.
            Pole<ComboBox>(okno, "comboProvidersList").SelectedValue = kontr_id;
            Daty(Pole<Panel>(okno, "panelProviderButtons"), new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
            Pole<Button>(okno, "btnDownloadInvoices").PerformClick();
            if (czekaj)
            {
                // Items are checked in the background, so the loop pumps messages until the
                // progress label reports completion. Callers that pass czekaj false return at
                // once.
                Czekaj(() => Pole<Label>(okno, "progressLabel").Text.Contains("zakończone"));
            }
            return Pole<ContainerListView>(okno, "lvInvoices");
        }

        private static FmOnlineInvoices Okno()
        {
            FmOnlineInvoices okno = new FmOnlineInvoices();
            okno.Show();
            return okno;
        }

        private static Color Kolor(ContainerListView lista, string tekst)
        {
            return lista.Items.First(w => w.Text == tekst).ForeColor;
        }

        /// <summary>
        /// A selection followed by a simulated click, which is what shows a clicked invoice's items
        /// in lvArticles.
        /// </summary>
        private static void Kliknij(ContainerListView lista, string tekst)
        {
            Zaznacz(lista, w => w.Text == tekst);
            Zdarzenie(lista, "OnClick");
        }

        /// <summary>
        /// Links a supplier symbol to an article directly in the table, bypassing the window.
        /// </summary>
        private static void Powiazanie(int kontr_id, int art_id, string symbol)
        {
            CLBaza.Wykonaj("INSERT INTO artykuly_dostawcow (kontr_id, art_id, symbol) VALUES (@p0, @p1, @p2)", kontr_id, art_id, symbol);
        }

        private static int Liczba(string tabela)
        {
            // count(*) comes back as a 64-bit value, so it is read with GetInt64 and narrowed.
            return CLBaza.Czytaj("SELECT count(*) FROM " + tabela, r => (int)r.GetInt64(0)).Single();
        }

        [Fact]
        public void WyborDostawcyOddajeKontrahentaIZapytanieZDatami()
        {
            Dostawca(_alfa, null);
            // Beta has downloading switched off, so it is missing from the chooser.
            Dostawca(Kontrahent("Beta"), null, pobieranie: false);
            string[] wiersze = null;

            FMOnlineInvoicesChooseSupplier wybor = new FMOnlineInvoicesChooseSupplier();
            Odpowiadaj(f =>
            {
                ContainerListView lista = Pole<ContainerListView>(f, "lvProviders");
                wiersze = lista.Items.Select(w => w.Text).ToArray();
                Kliknij(lista, "ALFA");
                Daty(Pole<Panel>(f, "panelProviderButtons"), new DateTime(2026, 12, 1), new DateTime(2026, 12, 10));
                Przycisk("Pobierz faktury")(f);
            });
            Assert.Equal(DialogResult.OK, wybor.ShowDialog());

            // The chooser lists a Selrotro row first, then each provider by its upper-case short
            // name.
            Assert.Equal(new[] { "Selrotro", "ALFA" }, wiersze);
            Assert.Equal(_alfa, wybor.GetChoosenContractorId());
            // The request carries the two picker dates as year-month-day strings.
            Assert.Equal(new[] { "2026-12-01", "2026-12-10" }, ((InvoiceRequestMessage)wybor.GetInvoiceRequestMessage()).Fields.Select(p => p.Value));

            wybor = new FMOnlineInvoicesChooseSupplier();
            Odpowiadaj(f =>
            {
                Kliknij(Pole<ContainerListView>(f, "lvProviders"), "Selrotro");
                Przycisk("Pobierz faktury")(f);
            });
            Assert.Equal(DialogResult.OK, wybor.ShowDialog());
            // Choosing Selrotro yields contractor 0 and no request, which the wybor branch of
            // Program then skips.
            Assert.Equal(0, wybor.GetChoosenContractorId());
            Assert.Null(wybor.GetInvoiceRequestMessage());
        }

        [Fact]
        public void PobranieZakresuDatKolorujeFakturyWedlugPowiazanPozycji()
        {
            Dostawca(_alfa, null);
            int a1 = Artykul("NAR", "100"), a2 = Artykul("NAR", "200");
            Powiazanie(_alfa, a1, "A1");
            Powiazanie(_alfa, a2, "A2");

            FmOnlineInvoices okno = Okno();
            // The first download is not awaited, so the label click and the second download happen
            // while items are still being checked. Exactly one please-wait message is recorded.
            Pobierz(okno, _alfa, czekaj: false);
            Odpowiadaj(Przycisk("OK"));
            Zdarzenie(Pole<Label>(okno, "progressLabel"), "OnClick");
            ContainerListView faktury = Pobierz(okno, _alfa);

            Assert.Equal(new[] { "Trwa sprawdzanie pozycji. Proszę czekać." }, Komunikaty);
            // Sorted because rows may be added in any order; FV/3 is outside the range and absent.
            Assert.Equal(new[] { "FV/1", "FV/2" }, faktury.Items.Select(w => w.Text).OrderBy(n => n));
            // FV/1 has A1 and A2, both linked; FV/2 has B9, which is not.
            Assert.Equal(Color.Green, Kolor(faktury, "FV/1"));
            Assert.Equal(Color.Red, Kolor(faktury, "FV/2"));
        }

        [Fact]
        public void PozycjeStihlaSaPowiazanePoNiesionymIndeksie()
        {
            int stihl = Kontrahent("Stihl");
            // Here interface 2 matches items without any link rows, by the article prefix STI
            // joined to the product id, so A1 finds the article with index A1.
            Dostawca(stihl, null, interfejs_id: 2);
            int a1 = Artykul("STI", "A1"), a2 = Artykul("STI", "A2"), b9 = Artykul("STI", "B9");

            FmOnlineInvoices okno = Okno();
            ContainerListView faktury = Pobierz(okno, stihl);
            Kliknij(faktury, "FV/2");

            Assert.Equal(Color.Green, Kolor(faktury, "FV/1"));
            Assert.Equal(Color.Green, Kolor(faktury, "FV/2"));
            ContainerListView pozycje = Pole<ContainerListView>(okno, "lvArticles");
            // The article column shows prefix plus index, and each item's Tag carries the matched
            // article id.
            Assert.Equal(new[] { "STIA1", "STIB9" }, pozycje.Items.Select(w => w.SubItems[1].Text));
            Assert.Equal(new[] { a1, b9 }, pozycje.Items.Select(w => ((OnlineInvoiceItem)w.Tag).pbrArticleId));
        }

        [Fact]
        public void PowiazaniePozycjiZArtykulemZapisujeSymbolIUzupelniaFakture()
        {
            Dostawca(_alfa, null);
            int a1 = Artykul("NAR", "100"), b9 = Artykul("NAR", "900");
            Powiazanie(_alfa, a1, "A1");
            FmOnlineInvoices okno = Okno();
            ContainerListView faktury = Pobierz(okno, _alfa);
            ContainerListView pozycje = Pole<ContainerListView>(okno, "lvArticles");

            Kliknij(faktury, "FV/2");
            // In FV/2, A1 is linked and B9 is not.
            Assert.Equal(new[] { Color.Green, Color.Red }, pozycje.Items.Select(w => w.ForeColor));
            Zaznacz(pozycje, w => w.SubItems[0].Text == "B9");
            Zdarzenie(pozycje, "OnClick");
            // btnLink opens the article chooser, which is answered with the row NAR900 (prefix and
            // index joined).
            Odpowiadaj(Wybierz("NAR900"));
            Pole<Button>(okno, "btnLink").PerformClick();

            // Linking stores the symbol B9 against the chosen article for this contractor.
            Assert.Equal(b9, CLBaza.Czytaj("SELECT art_id FROM artykuly_dostawcow WHERE kontr_id = @p0 AND symbol = 'B9'", r => r.GetInt32(0), _alfa).Single());
            Assert.Equal(new[] { Color.Green, Color.Green }, pozycje.Items.Select(w => w.ForeColor));
            Assert.Equal("NAR900", pozycje.Items[1].SubItems[1].Text);
            Kliknij(faktury, "FV/2");
            // Clicking FV/2 again recolours it, now that both of its items map.
            Assert.Equal(Color.Green, Kolor(faktury, "FV/2"));
        }

        [Fact]
        public void ImportZapisujeDokumentDostawyTylkoPowiazanejFaktury()
        {
            Dostawca(_alfa, null);
            int a1 = Artykul("NAR", "100"), a2 = Artykul("NAR", "200");
            Powiazanie(_alfa, a1, "A1");
            Powiazanie(_alfa, a2, "A2");
            FmOnlineInvoices okno = Okno();
            ContainerListView faktury = Pobierz(okno, _alfa);

            Odpowiadaj(Przycisk("OK"));
            Kliknij(faktury, "FV/2");
            Pole<Button>(okno, "btnImportInvoices").PerformClick();
            // FV/2 is refused as a whole, and no delivery header is written.
            Assert.Equal("Nie wszystkie pozycje faktury są powiązne z artykułami. Proszę powiązać pozycje przed zaimportowaniem faktury.", Komunikaty.Single());
            Assert.Equal(0, Liczba("dostawy"));

            Kliknij(faktury, "FV/1");
            Pole<Button>(okno, "btnImportInvoices").PerformClick();

            // One delivery is written with the contractor name, the short name, the invoice
            // number, the date and the invoice net value 100.5 stored to two decimal places.
            Assert.Equal("Alfa|ALFA|FV/1|2026-12-01|100.50", CLBaza.Czytaj(
                "SELECT k.nazwa || '|' || d.dostawca || '|' || d.numer_faktury || '|' || d.data_faktury || '|' || d.wartosc_netto FROM dostawy d JOIN kontrahenci k USING (kontr_id)",
                r => r.GetString(0)).Single());
            // Each item gives a line with quantity 2 and net price 50.25, taken from Pozycja.
            Assert.Equal(new[] { a1 + "|2.000|50.25", a2 + "|2.000|50.25" },
                CLBaza.Czytaj("SELECT art_id || '|' || ilosc || '|' || cena_netto FROM dostawy_pozycje ORDER BY art_id", r => r.GetString(0)));
            Assert.Equal(new[] { "FV/2" }, faktury.Items.Select(w => w.Text));
            // The imported FV/1 leaves the list, and a new download does not offer it again.
            Assert.Equal(new[] { "FV/2" }, Pobierz(okno, _alfa).Items.Select(w => w.Text));
        }

        [Fact]
        public void NieudanyZapisDokumentuNicNieZapisuje()
        {
            OnlineInvoice faktura = new OnlineInvoice { number = "FV/9", dateIssue = new DateTime(2026, 12, 1) };
            // No article was inserted in this test, so the item points at an article id that has
            // no row.
            faktura.invoiceItems.Add(new OnlineInvoiceItem { productId = "X", pbrArticleId = 12345, quantity = 1 });

            // Save returns false, and no delivery header is left either.
            Assert.False(new CLDokumentyOnline(_alfa, "ALFA", faktura).Save());
            Assert.Equal(0, Liczba("dostawy"));
        }

        [Fact]
        public void OdwroconyZakresIBrakSerwisuDajaKomunikat()
        {
            Dostawca(_alfa, null);
            int beta = Kontrahent("Beta");
            Dostawca(beta, null, adres: "http://127.0.0.1:1/");
            FmOnlineInvoices okno = Okno();
            Odpowiadaj(Przycisk("OK"), Przycisk("OK"));

            Pole<ComboBox>(okno, "comboProvidersList").SelectedValue = _alfa;
            // Reversed dates produce the first message and load nothing.
            Daty(Pole<Panel>(okno, "panelProviderButtons"), new DateTime(2026, 12, 10), new DateTime(2026, 12, 1));
            Pole<Button>(okno, "btnDownloadInvoices").PerformClick();
            // Beta's service address is unreachable, which gives the second message.
            ContainerListView faktury = Pobierz(okno, beta, czekaj: false);

            Assert.Equal(new[] { "Data początkowa nie może być późniejsza niż data końcowa.", "Wystąpił błąd przy połączeniu z dostawcą. " }, Komunikaty);
            Assert.Equal(0, faktury.Items.Count);
        }

        [Fact]
        public void WyborSelroTroZamykaOknoDoStarszegoPobierania()
        {
            FmOnlineInvoices okno = new FmOnlineInvoices();
            // The download click, made with the window's initial selection, asks a question; Yes
            // closes the dialog with OK and marks the older download as chosen.
            Odpowiadaj(f => Pole<Button>(f, "btnDownloadInvoices").PerformClick(), Przycisk("Yes"));

            Assert.Equal(DialogResult.OK, okno.ShowDialog());
            Assert.True(okno.IsSelroTro());
        }
    }
}
