/*
 * Shared base for the window tests. The static constructor starts the stub supplier service once
 * per process, each test instance gets fresh tables and empty service data, and Dispose cleans up
 * and rethrows errors from dialog answers. Helpers seed rows, reach private fields and methods by
 * reflection, and answer modal windows from a timer. The timer is what lets a test continue past
 * clicks that block in ShowDialog or MessageBox.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;
using OnlineSuppliers.API;
using OnlineSuppliers.API.Model;
using SelroTro.ObiektyDanych.Ustawienia;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SelroTro.Tests
{
    /// <summary>
    /// Start programu (mapowania, rejestracja modułu) raz na przebieg testów, czysta baza testowa i
    /// zastępczy serwis dostawcy na porcie pętli zwrotnej, obsługujący plik danych testu.
    /// </summary>
    public abstract class TestyOkien : IDisposable
    {
        /// <summary>
        /// Static so that Program.Inicjalizuj runs once per process, not once per test instance.
        /// </summary>
        private static bool _uruchomiony;
        /// <summary>
        /// One temp file shared by all tests; the stub service is started on it and DaneSerwisu
        /// rewrites it.
        /// </summary>
        protected static readonly string PlikDanych = Path.GetTempFileName();
        protected static readonly string AdresSerwisu;
        /// <summary>
        /// Texts of the message boxes answered in this test, in the order they appeared.
        /// </summary>
        protected readonly List<string> Komunikaty = new List<string>();
        private readonly List<Timer> _timery = new List<Timer>();
        private readonly List<Exception> _bledy = new List<Exception>();

        static TestyOkien()
        {
            // Binding port 0 lets the system pick a free loopback port, which is released right
            // away and handed to the stub service.
            TcpListener wolny = new TcpListener(IPAddress.Loopback, 0);
            wolny.Start();
            int port = ((IPEndPoint)wolny.LocalEndpoint).Port;
            wolny.Stop();
            SerwisDostawcy.Program.Uruchom(port, PlikDanych);
            AdresSerwisu = "http://127.0.0.1:" + port + "/";
        }

        protected TestyOkien()
        {
            if (!_uruchomiony)
            {
                Program.Inicjalizuj();
                _uruchomiony = true;
            }
            // RESTART IDENTITY makes generated ids start again for each test, and CASCADE also
            // empties tables that reference these.
            CLBaza.Wykonaj("TRUNCATE dostawy_pozycje, dostawy, artykuly_dostawcow, dostawcy_online, artykuly, kontrahenci RESTART IDENTITY CASCADE");
            // Resets the service to the fixed credentials with no invoices; subclass constructors
            // run after this and may publish their own.
            DaneSerwisu();
        }

        public void Dispose()
        {
            // Timers are disposed first, so no tick fires during teardown or in the next test.
            _timery.ForEach(t => t.Dispose());
            // Only forms owned by this thread are disposed; ToList copies the collection because
            // disposing a form removes it from OpenForms.
            foreach (Form okno in Application.OpenForms.Cast<Form>().Where(f => !f.InvokeRequired).ToList())
            {
                okno.Dispose();
            }
            // Exceptions caught inside dialog answers fail the test here, after cleanup.
            if (_bledy.Count > 0) throw new AggregateException(_bledy);
        }

        protected static void DaneSerwisu(params object[] faktury)
        {
            File.WriteAllText(PlikDanych, JsonConvert.SerializeObject(new { login = "sklep", haslo = "tajne", faktury }));
        }

        protected static object Faktura(string numer, string data, params object[] pozycje)
        {
            // Every invoice is worth 100.5 net and every item is 2 units at 50.25, which are the
            // values the import test expects.
            return new { number = numer, dateIssue = data, valueExcludeTax = 100.5m, invoiceItems = pozycje };
        }

        protected static object Pozycja(string symbol)
        {
            return new { productId = symbol, productName = "Towar " + symbol, quantity = 2m, priceExclTax = 50.25m };
        }

        protected static int Kontrahent(string nazwa)
        {
            // The short name is the upper-cased name, which is what the supplier chooser shows.
            return CLBaza.Czytaj("INSERT INTO kontrahenci (nazwa, skrot) VALUES (@p0, @p1) RETURNING kontr_id", r => r.GetInt32(0),
                nazwa, nazwa.ToUpper()).Single();
        }

        protected static int Artykul(string prefiks, string indeks)
        {
            return CLBaza.Czytaj("INSERT INTO artykuly (prefiks, indeks, nazwa) VALUES (@p0, @p1, @p2) RETURNING art_id", r => r.GetInt32(0),
                prefiks, indeks, "Artykuł " + indeks).Single();
        }

        /// <summary>
        /// Dostawca online kontrahenta z połączeniem do zastępczego serwisu.
        /// </summary>
        protected static OnlineSupplierDTO Dostawca(int kontr_id, int? priorytet, int interfejs_id = 1, bool pobieranie = true, string adres = null)
        {
            // Automatic ordering is switched on exactly when a priority is given, and the
            // connection points at the stub unless adres overrides it.
            OnlineSupplierDTO dostawca = new OnlineSupplierDTO
            {
                kontr_id = kontr_id,
                interfejs_id = interfejs_id,
                isActive = true,
                isDocumentsDownloadingEnabled = pobieranie,
                isOrderAutomaticallyEnabled = priorytet.HasValue,
                orderAutomaticallyPriority = priorytet,
                connectionData = JsonConvert.SerializeObject(new { ServiceAdress = adres ?? AdresSerwisu, Login = "sklep", Password = "tajne" }),
                getFileUrl = "ftp://pliki",
                getFileName = "cennik.csv"
            };
            new ZWOnlineSupplierDB().InsertSupplier(dostawca);
            // Re-read so that the caller gets the generated dos_id.
            return new ZWOnlineSupplierDB().GetSupplier(kontr_id);
        }

        protected static T Pole<T>(object obiekt, string nazwa)
        {
            // Looks up a non-public instance field on the object's runtime type. Private fields
            // declared in a base class are not found this way, and a missing name fails with a
            // null reference.
            return (T)obiekt.GetType().GetField(nazwa, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obiekt);
        }

        /// <summary>
        /// Zdarzenie kontrolki tak, jak wywołuje je użytkownik (OnClick, OnDoubleClick, ...).
        /// </summary>
        protected static void Zdarzenie(Control kontrolka, string metoda)
        {
            // The method is found on Control and invoked virtually, so an override in the control
            // runs and raises its event.
            typeof(Control).GetMethod(metoda, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(kontrolka, new object[] { EventArgs.Empty });
        }

        protected static void Zaznacz(ListView lista, Func<ListViewItem, bool> ktory)
        {
            // Selects the first matching row; First throws when no row matches.
            lista.Items.Cast<ListViewItem>().First(ktory).Selected = true;
        }

        /// <summary>
        /// Odpowiada na kolejne okna modalne, po jednej odpowiedzi na okno, w miejsce wcześniejszych odpowiedzi. Okno komunikatu
        /// zapisuje swoją treść w Komunikaty; okno bez odpowiedzi w kolejce i okno, w którym odpowiedź się nie powiodła, zostają zamknięte.
        /// </summary>
        protected void Odpowiadaj(params Action<Form>[] odpowiedzi)
        {
            _timery.ForEach(t => t.Stop());
            Queue<Action<Form>> kolejka = new Queue<Action<Form>>(odpowiedzi);
            HashSet<Form> obsluzone = new HashSet<Form>();
            // A Windows Forms timer ticks on the UI thread, also inside the nested loop of
            // ShowDialog or MessageBox, which is how answers reach windows that block the test.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Takes the newest visible modal that has not been handled yet, so a message box
                // opened from within a form is picked up while the form's answer is still running.
                Form okno = Application.OpenForms.Cast<Form>().LastOrDefault(f => !f.InvokeRequired && f.Modal && f.Visible && !obsluzone.Contains(f));
                if (okno == null) return;
                obsluzone.Add(okno);
                FieldInfo tresc = okno.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (tresc != null) Komunikaty.Add((string)tresc.GetValue(okno));
                Action<Form> odpowiedz = kolejka.Count > 0 ? kolejka.Dequeue() : (f => f.Close());
                // BeginInvoke lets the tick return first, so an answer that opens another modal
                // does not hold up the timer.
                okno.BeginInvoke((Action)(() =>
                {
                    try
                    {
                        odpowiedz(okno);
                    }
                    catch (Exception ex)
                    {
                        _bledy.Add(ex);
                        okno.Close();
                    }
                }));
            };
            timer.Start();
            _timery.Add(timer);
        }

        protected static Action<Form> Przycisk(string tekst)
        {
            // First throws when no button has that text; inside Odpowiadaj the error is recorded
            // and the window is closed.
            return okno => Przyciski(okno).First(b => b.Text == tekst).PerformClick();
        }

        protected static IEnumerable<Button> Przyciski(Control kontrolka)
        {
            return kontrolka.Controls.OfType<Button>().Concat(kontrolka.Controls.Cast<Control>().SelectMany(Przyciski));
        }

        /// <summary>
        /// Wybór wiersza w oknie wyboru (kontrahent, artykuł) i przycisk Wybierz.
        /// </summary>
        protected static Action<Form> Wybierz(string tekstWiersza)
        {
            return okno =>
            {
                Zaznacz(Pole<ListView>(okno, "lvLista"), w => w.Text == tekstWiersza);
                Przycisk("Wybierz")(okno);
            };
        }

        /// <summary>
        /// Obsługuje komunikaty do chwili, gdy warunek jest spełniony (np. koniec pracy w tle).
        /// </summary>
        protected static void Czekaj(Func<bool> warunek)
        {
            DateTime koniec = DateTime.Now.AddSeconds(20);
            // DoEvents keeps the UI thread pumping so that background results and timer answers
            // get through; the wait gives up after 20 seconds and the final assertion then fails.
            while (!warunek() && DateTime.Now < koniec)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(warunek());
        }
    }
}
