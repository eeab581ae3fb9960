using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using Newtonsoft.Json;
using OnlineSuppliers.API;
using OnlineSuppliers.API.Model;
using OnlineSuppliers.SupplierImplementation;
using OnlineSuppliers.Structures.Dto;

namespace OnlineSuppliers.Domain
{
    public class OnlineSupplierService
    {
        private const string DataOd = "DataOd";
        private const string DataDo = "DataDo";

        private static ISupplier Dostawca(int interfejs_id, string connectionData)
        {
            return (ISupplier)JsonConvert.DeserializeObject(connectionData, OnlineSupplierInfo.GetSupplierType(interfejs_id));
        }

        private static OnlineSupplierActionResult Wynik(bool udany, string tekst)
        {
            return new OnlineSupplierActionResult { isSuccessful = udany, resultText = tekst };
        }

        /// <summary>
        /// Sprawdza połączenie z serwisem dostawcy z podanymi danymi połączenia (JSON).
        /// </summary>
        public OnlineSupplierActionResult TestConnection(int interfejs_id, string connectionData)
        {
            return Dostawca(interfejs_id, connectionData).TestConnection();
        }

        /// <summary>
        /// Zapytanie o faktury: zakres dat wystawienia.
        /// </summary>
        public InvoiceRequestMessage GetInvoicesRequestMessage(int kontr_id)
        {
            InvoiceRequestMessage message = new InvoiceRequestMessage();
            message.Fields.Add(new InvoiceRequestField { Name = DataOd, Label = "Data od:", Format = "yyyy-MM-dd" });
            message.Fields.Add(new InvoiceRequestField { Name = DataDo, Label = "Data do:", Format = "yyyy-MM-dd" });
            return message;
        }

        private static bool Data(InvoiceRequestMessage message, string name, out DateTime data)
        {
            InvoiceRequestField field = message.Fields.First(f => f.Name == name);
            return DateTime.TryParseExact(field.Value, field.Format, CultureInfo.InvariantCulture, DateTimeStyles.None, out data);
        }

        public OnlineSupplierActionResult ValidateInvoicesRequestMessage(int kontr_id, InvoiceRequestMessage message)
        {
            DateTime od, @do;
            if (!Data(message, DataOd, out od) || !Data(message, DataDo, out @do))
            {
                return Wynik(false, "Proszę podać poprawne daty zakresu faktur.");
            }
            if (od > @do)
            {
                return Wynik(false, "Data początkowa nie może być późniejsza niż data końcowa.");
            }
            return Wynik(true, "");
        }

        /// <summary>
        /// Faktury dostawcy z zakresu dat zapytania, albo null, gdy połączenie się nie powiodło.
        /// </summary>
        public List<OnlineInvoice> GetSupplierInvoices(int kontr_id, InvoiceRequestMessage message)
        {
            OnlineSupplierDTO supplier = new ZWOnlineSupplierDB().GetSupplier(kontr_id);
            DateTime od, @do;
            Data(message, DataOd, out od);
            Data(message, DataDo, out @do);
            try
            {
                return Dostawca(supplier.interfejs_id, supplier.connectionData).GetInvoices(od, @do);
            }
            catch (WebException)
            {
                return null;
            }
        }
    }
}
