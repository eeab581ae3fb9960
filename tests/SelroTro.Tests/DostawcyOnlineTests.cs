/*
 * Drives the online-supplier module window end to end against the test database and the stub
 * service. Each test seeds contractors and supplier rows through the base helpers, opens
 * FMOnlineSuppliers, queues answers for the dialogs a toolbar click will open, and clicks. It then
 * checks both the list rows and what ZWOnlineSupplierDB reads back. Private controls are reached
 * by field name, so renaming a field in the window breaks these tests.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using OnlineSuppliers.API;
using OnlineSuppliers.GUI;
using SelroTro.Komponenty.TreeList;
using Xunit;

namespace SelroTro.Tests
{
    /// <summary>
    /// Moduł dostawców online (DON): lista, dodanie, edycja, usunięcie, priorytety, test połączenia.
    /// </summary>
    public class DostawcyOnlineTests : TestyOkien
    {
        /// <summary>
        /// Opens the window non-modally, so test code keeps running, and hands back the window's
        /// private provider list.
        /// </summary>
        private FMOnlineSuppliers OknoModulu(out ContainerListView lista)
        {
            FMOnlineSuppliers okno = new FMOnlineSuppliers(null);
            okno.Show();
            lista = Pole<ContainerListView>(okno, "lvProviders");
            return okno;
        }

        /// <summary>
        /// Toolbar buttons are private fields. PerformClick runs their handlers synchronously, so
        /// any modal they open blocks here until an Odpowiadaj answer closes it.
        /// </summary>
        private static void Przycisk(FMOnlineSuppliers okno, string nazwa)
        {
            Pole<ToolStripButton>(okno, nazwa).PerformClick();
        }

        /// <summary>
        /// The connection text boxes are created inside panelProviderCustomFields and named after
        /// the interface's fields, for example ServiceAdress, Login and Password.
        /// </summary>
        private static TextBox PolePolaczenia(Form okno, string nazwa)
        {
            return (TextBox)Pole<Panel>(okno, "panelProviderCustomFields").Controls[nazwa];
        }

        private static void Polaczenie(Form okno, string adres, string login, string haslo)
        {
            PolePolaczenia(okno, "ServiceAdress").Text = adres;
            PolePolaczenia(okno, "Login").Text = login;
            PolePolaczenia(okno, "Password").Text = haslo;
        }

        /// <summary>
        /// Priority as stored; null for a supplier outside automatic ordering.
        /// </summary>
        private static int? Priorytet(int kontr_id)
        {
            return new ZWOnlineSupplierDB().GetSupplier(kontr_id).orderAutomaticallyPriority;
        }

        /// <summary>
        /// First-column texts in display order, which is what the ordering assertions compare.
        /// </summary>
        private static string[] Wiersze(ContainerListView lista)
        {
            return lista.Items.Select(w => w.SubItems[0].Text).ToArray();
        }

        [Fact]
        public void ListaPokazujeDostawcowAutomatycznychNajpierwWedlugPriorytetu()
        {
            // Gamma has priority 1 and Beta 2, so the expected order is Gamma, then Beta, then
            // Alfa. Alfa has no priority and comes after every automatic supplier.
            Dostawca(Kontrahent("Alfa"), null);
            Dostawca(Kontrahent("Beta"), 2, interfejs_id: 2);
            Dostawca(Kontrahent("Gamma"), 1);

            OknoModulu(out ContainerListView lista);

            Assert.Equal(new[] { "Gamma", "Beta", "Alfa" }, Wiersze(lista));
            Assert.Equal("Aktywny", ((ListView)lista).Columns[7].Text);
            // Beta's row fills all ten columns: its name, the interface name, flags shown as TAK
            // or NIE, priority 2 in column 6 and active in column 7. The last two columns hold the
            // file address and file name set by the base Dostawca helper.
            Assert.Equal(new[] { "Beta", "Stihl", "NIE", "TAK", "NIE", "TAK", "2", "TAK", "ftp://pliki", "cennik.csv" },
                Enumerable.Range(0, 10).Select(i => lista.Items[1].SubItems[i].Text));
            // Alfa, which has no priority, shows NIE for automatic ordering and an empty priority
            // cell.
            Assert.Equal("NIE", lista.Items[2].SubItems[5].Text);
            Assert.Equal("", lista.Items[2].SubItems[6].Text);
        }

        [Fact]
        public void DodanieDostawcyZapisujeInterfejsFlagiPlikIPolaczenie()
        {
            int kontr_id = Kontrahent("Hurtownia");
            FMOnlineSuppliers okno = OknoModulu(out ContainerListView lista);
            string[] polaInterfejsu = null;

            // Answers are queued before the click because the click blocks first in the contractor
            // chooser and then in the supplier form. The first answer picks Hurtownia and the
            // second fills in the form.
            Odpowiadaj(Wybierz("Hurtownia"), f =>
            {
                Pole<ComboBox>(f, "comboProvidersList").SelectedValue = 2;
                // Names are read after choosing interface 2, so they are the text boxes that this
                // interface builds.
                polaInterfejsu = Pole<Panel>(f, "panelProviderCustomFields").Controls.OfType<TextBox>().Select(t => t.Name).ToArray();
                Polaczenie(f, AdresSerwisu, "sklep", "tajne");
                Pole<CheckBox>(f, "cbIsActive").Checked = true;
                Pole<CheckBox>(f, "cbDownloadDocuments").Checked = true;
                Pole<RichTextBox>(f, "rtbGetFileUrl").Text = "ftp://pliki";
                Pole<Button>(f, "btnSave").PerformClick();
            });
            Przycisk(okno, "btnAddProvider");

            var zapisany = new ZWOnlineSupplierDB().GetSupplier(kontr_id);
            Assert.Equal(new[] { "ServiceAdress", "Login", "Password" }, polaInterfejsu);
            Assert.Equal(2, zapisany.interfejs_id);
            Assert.True(zapisany.isActive && zapisany.isDocumentsDownloadingEnabled && !zapisany.isPriceCheckEnabled);
            // No priority was typed, yet 1 is stored: with no other automatic supplier, the form's
            // default next priority is 1.
            Assert.Equal(1, zapisany.orderAutomaticallyPriority);
            Assert.Equal("ftp://pliki", zapisany.getFileUrl);
            Assert.Equal("sklep", (string)JObject.Parse(zapisany.connectionData)["Login"]);
            Assert.Equal(new[] { "Hurtownia" }, Wiersze(lista));
        }

        [Fact]
        public void DodanieDlaKontrahentaZDefinicjaPytaONadpisanieIPodajeNastepnyPriorytet()
        {
            Dostawca(Kontrahent("Alfa"), 1);
            Dostawca(Kontrahent("Beta"), 5);
            int kontr_id = Kontrahent("Gamma");
            Dostawca(kontr_id, null, interfejs_id: 2);
            FMOnlineSuppliers okno = OknoModulu(out ContainerListView lista);
            bool definicjaPoOdpowiedzi = true, formularzPoOdmowie = false;
            string priorytet = null;

            // Answering No to the overwrite question opens no form, so the third answer is left
            // unused and the existing interface 2 row stays.
            Odpowiadaj(Wybierz("Gamma"), Przycisk("No"), f => { formularzPoOdmowie = true; f.Close(); });
            Przycisk(okno, "btnAddProvider");
            Assert.False(formularzPoOdmowie);
            Assert.Equal(2, new ZWOnlineSupplierDB().GetSupplier(kontr_id).interfejs_id);

            Odpowiadaj(Wybierz("Gamma"), Przycisk("Yes"), f =>
            {
                // Read while the form is open, which shows the old definition is already gone
                // after Yes.
                definicjaPoOdpowiedzi = new ZWOnlineSupplierDB().CheckIfContractorIsOnlineSupplier(kontr_id);
                priorytet = Pole<DomainUpDown>(f, "orderAutomaticallyPriority").Text;
                Pole<Button>(f, "btnCloseForm").PerformClick();
            });
            Przycisk(okno, "btnAddProvider");

            Assert.Equal(Enumerable.Repeat("Wybrany kontrahent ma już zdefiniowany interfejs dostawcy online, czy chcesz nadpisać istniejące ustawienia?", 2), Komunikaty);
            Assert.False(definicjaPoOdpowiedzi);
            // The offered priority is the highest existing one plus one: 5 + 1 = 6.
            Assert.Equal("6", priorytet);
            // Closing the form without saving leaves Gamma with no definition, so Gamma drops out
            // of the list.
            Assert.Equal(new[] { "Alfa", "Beta" }, Wiersze(lista));
        }

        [Fact]
        public void EdycjaWypelniaFormularzZapisujeZmianyIPrzenumerowujePriorytety()
        {
            Dostawca(Kontrahent("Alfa"), 1);
            int kontr_id = Kontrahent("Beta");
            int dos_id = Dostawca(kontr_id, 3).dos_id;
            FMOnlineSuppliers okno = OknoModulu(out ContainerListView lista);
            string login = null, priorytet = null, url = null;
            bool pobieranie = false;

            // Only one answer is needed, because the double-click opens the edit form directly,
            // with no contractor chooser.
            Odpowiadaj(f =>
            {
                login = PolePolaczenia(f, "Login").Text;
                priorytet = Pole<DomainUpDown>(f, "orderAutomaticallyPriority").Text;
                url = Pole<RichTextBox>(f, "rtbGetFileUrl").Text;
                pobieranie = Pole<CheckBox>(f, "cbDownloadDocuments").Checked;
                PolePolaczenia(f, "Login").Text = "nowy";
                Pole<Button>(f, "btnSave").PerformClick();
            });
            Zaznacz(lista, w => w.Text == "Beta");
            Zdarzenie(lista, "OnDoubleClick");

            // The form is pre-filled from the stored row: the login from connectionData, priority
            // 3, the file address and the download flag.
            Assert.Equal(new object[] { "sklep", "3", "ftp://pliki", true }, new object[] { login, priorytet, url, pobieranie });
            var zapisany = new ZWOnlineSupplierDB().GetSupplier(kontr_id);
            // The same dos_id means the row was updated in place, not deleted and added again.
            Assert.Equal(dos_id, zapisany.dos_id);
            Assert.Equal("nowy", (string)JObject.Parse(zapisany.connectionData)["Login"]);
            // Saving renumbers priorities 1 and 3 into 1 and 2, closing the gap.
            Assert.Equal(2, zapisany.orderAutomaticallyPriority);
        }

        [Fact]
        public void UsuniecieWybranegoDostawcyPrzenumerowujePriorytety()
        {
            int alfa = Kontrahent("Alfa"), beta = Kontrahent("Beta"), gamma = Kontrahent("Gamma");
            Dostawca(alfa, 1);
            Dostawca(beta, 2);
            Dostawca(gamma, 3);
            FMOnlineSuppliers okno = OknoModulu(out ContainerListView lista);

            // With nothing selected, delete shows a message and removes nothing.
            Odpowiadaj(Przycisk("OK"));
            Przycisk(okno, "btnDeleteProvider");
            Assert.Equal("Proszę wybrać dostawcę.", Komunikaty.Single());
            Assert.Equal(3, lista.Items.Count);

            Zaznacz(lista, w => w.Text == "Beta");
            Przycisk(okno, "btnDeleteProvider");

            Assert.Equal(new[] { "Alfa", "Gamma" }, Wiersze(lista));
            Assert.False(new ZWOnlineSupplierDB().CheckIfContractorIsOnlineSupplier(beta));
            // Removing priority 2 from 1, 2, 3 moves Gamma from 3 down to 2.
            Assert.Equal(new int?[] { 1, 2 }, new[] { Priorytet(alfa), Priorytet(gamma) });
        }

        [Fact]
        public void PriorytetWGoreIWDolZamieniaSasiadowTylkoWsrodAutomatycznych()
        {
            int alfa = Kontrahent("Alfa"), beta = Kontrahent("Beta"), gamma = Kontrahent("Gamma"), delta = Kontrahent("Delta");
            Dostawca(alfa, 1);
            Dostawca(beta, 2);
            Dostawca(gamma, 3);
            Dostawca(delta, null);
            FMOnlineSuppliers okno = OknoModulu(out ContainerListView lista);

            Zaznacz(lista, w => w.Text == "Beta");
            // Up swaps Beta with the row above it, and the selection moves with Beta.
            Przycisk(okno, "priorityUp");
            Assert.Equal(new[] { "Beta", "Alfa", "Gamma", "Delta" }, Wiersze(lista));
            Assert.Equal("Beta", lista.SelectedItems[0].Text);

            // Beta is already first, so a second Up changes nothing.
            Przycisk(okno, "priorityUp");
            Assert.Equal(new int?[] { 1, 2 }, new[] { Priorytet(beta), Priorytet(alfa) });

            lista.SetItemSelected(lista.Items[2], true);
            // Gamma is the last automatic supplier, so Down leaves it at 3 and leaves Delta
            // without a priority.
            Przycisk(okno, "priorityDown");
            Assert.Equal(new int?[] { 3, null }, new[] { Priorytet(gamma), Priorytet(delta) });

            lista.SetItemSelected(lista.Items[1], true);
            // Alfa, now second, swaps with Gamma, and the priorities follow the new order 1, 2, 3.
            Przycisk(okno, "priorityDown");
            Assert.Equal(new[] { "Beta", "Gamma", "Alfa", "Delta" }, Wiersze(lista));
            Assert.Equal(new int?[] { 1, 2, 3 }, new[] { Priorytet(beta), Priorytet(gamma), Priorytet(alfa) });
        }

        [Fact]
        public void ZapisBezWymaganychPolILubZPoprawnymAdresemJestWstrzymany()
        {
            int kontr_id = Kontrahent("Hurtownia");
            FMOnlineSuppliers okno = OknoModulu(out ContainerListView lista);

            // Answers are used in order: the chooser, the form, then one OK for each validation
            // message. The messages open while the form's answer is still running, and the timer
            // answers them from the nested message loop.
            Odpowiadaj(Wybierz("Hurtownia"), f =>
            {
                Polaczenie(f, "zły adres", "sklep", "tajne");
                Pole<Button>(f, "btnSave").PerformClick();
                Polaczenie(f, AdresSerwisu, "", "tajne");
                Pole<Button>(f, "btnSave").PerformClick();
                Pole<Button>(f, "btnCloseForm").PerformClick();
            }, Przycisk("OK"), Przycisk("OK"));
            Przycisk(okno, "btnAddProvider");

            // The bad address is reported first, then the empty login; neither save writes a row.
            Assert.Equal(new[] { "Adress serwisu jest nie poprawny.", "Proszę uzupełnić wszystkie wymagane pola formularza." }, Komunikaty);
            Assert.False(new ZWOnlineSupplierDB().CheckIfContractorIsOnlineSupplier(kontr_id));
        }

        [Fact]
        public void TestPolaczeniaZSerwisemDostawcy()
        {
            Kontrahent("Hurtownia");
            FMOnlineSuppliers okno = OknoModulu(out ContainerListView lista);

            // The stub accepts only the credentials written by DaneSerwisu, so the wrong password
            // gives a login error and the last address gives a connection error.
            Odpowiadaj(Wybierz("Hurtownia"), f =>
            {
                Polaczenie(f, AdresSerwisu, "sklep", "tajne");
                Pole<Button>(f, "btnTest").PerformClick();
                Polaczenie(f, AdresSerwisu, "sklep", "złe");
                Pole<Button>(f, "btnTest").PerformClick();
                Polaczenie(f, "http://127.0.0.1:1/", "sklep", "tajne");
                Pole<Button>(f, "btnTest").PerformClick();
                Pole<Button>(f, "btnCloseForm").PerformClick();
            }, Przycisk("OK"), Przycisk("OK"), Przycisk("OK"));
            Przycisk(okno, "btnAddProvider");

            Assert.Equal(3, Komunikaty.Count);
            Assert.Equal("Połączenie z dostawcą działa poprawnie.", Komunikaty[0]);
            Assert.Equal("Nieprawidłowy login lub hasło.", Komunikaty[1]);
            // Only the start of the connection failure message is compared.
            Assert.StartsWith("Brak połączenia z serwisem dostawcy", Komunikaty[2]);
        }
    }
}
