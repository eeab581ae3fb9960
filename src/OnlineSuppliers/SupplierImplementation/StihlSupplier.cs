using System.Collections.Generic;
using OnlineSuppliers.Structures.Dto;

namespace OnlineSuppliers.SupplierImplementation
{
    /// <summary>
    /// Stihl: numer towaru na fakturze jest indeksem artykułu, więc każda pozycja niesie
    /// prefiks i indeks artykułu w programie (prefiks "STI").
    /// </summary>
    public class StihlSupplier : OgolnySupplier
    {
        private const string Prefiks = "STI";

        protected override void UzupelnijPozycje(List<OnlineInvoice> faktury)
        {
            foreach (OnlineInvoice faktura in faktury)
            {
                foreach (OnlineInvoiceItem pozycja in faktura.invoiceItems)
                {
                    pozycja.pbrPrefixIndex = Prefiks + pozycja.productId;
                }
            }
        }
    }
}
