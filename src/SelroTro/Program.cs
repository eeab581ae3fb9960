/*
 * Console entry point that sets up the shared mappings and the online-supplier module, then opens
 * one window chosen by the first argument and prints what the user picked. Inicjalizuj is public
 * and is also called by the test base class.
 */
using System;
using System.Windows.Forms;
using OnlineSuppliers;
using OnlineSuppliers.GUI;
using OnlineSuppliers.Structures.Dto;
using SelroTro.Dokumenty;
using SelroTro.ModulBazowy;

namespace SelroTro
{
    public static class Program
    {
        /// <summary>
        /// Uruchomienie: DON - dostawcy online, faktury - faktury dostawców online,
        /// wybor - wybór dostawcy do pobrania faktur.
        /// </summary>
        [STAThread]
        public static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // Runs before the argument is read, so every branch, including the usage message,
            // starts with the mappings initialised and the module registered.
            Inicjalizuj();

            // A missing argument becomes an empty string and falls through to the usage message.
            switch (args.Length > 0 ? args[0] : "")
            {
                case "DON":
                    Application.Run(new FMOnlineSuppliers(null));
                    break;
                case "faktury":
                    using (FmOnlineInvoices faktury = new FmOnlineInvoices())
                    {
                        faktury.ShowDialog();
                        Console.WriteLine("Wybrano starsze pobieranie faktur: " + (faktury.IsSelroTro() ? "tak" : "nie"));
                    }
                    break;
                case "wybor":
                    FMOnlineInvoicesChooseSupplier wybor = new FMOnlineInvoicesChooseSupplier();
                    // Nothing is printed when the chooser is cancelled.
                    if (wybor.ShowDialog() == DialogResult.OK)
                    {
                        Console.WriteLine("Kontrahent: " + wybor.GetChoosenContractorId());
                        // The request is cast with as, so a null or other-typed request skips the
                        // field listing instead of throwing.
                        InvoiceRequestMessage zapytanie = wybor.GetInvoiceRequestMessage() as InvoiceRequestMessage;
                        if (zapytanie != null)
                        {
                            zapytanie.Fields.ForEach(pole => Console.WriteLine(pole.Name + ": " + pole.Value));
                        }
                    }
                    break;
                default:
                    Console.WriteLine("Użycie: SelroTro.exe DON|faktury|wybor");
                    break;
            }
        }

        /// <summary>
        /// Mapowania AutoMappera i rejestracja modułu dostawców online.
        /// </summary>
        public static void Inicjalizuj()
        {
            OnlineSuppliersMapping.Initialize();
            // The indexer assignment replaces any module already stored under this key, so
            // repeated calls leave a single registration.
            CLModuly.ListaModulow["DostawcyOnline"] = new FMOnlineSuppliers();
        }
    }
}
