using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace OnlineSuppliers.Structures.Dto
{
    /// <summary>
    /// Faktura pobrana od dostawcy; pola oznaczone JsonIgnore wypełnia sprawdzanie pozycji.
    /// </summary>
    public class OnlineInvoice
    {
        public string number { get; set; }
        public DateTime dateIssue { get; set; }
        public decimal valueExcludeTax { get; set; }
        public List<OnlineInvoiceItem> invoiceItems { get; set; } = new List<OnlineInvoiceItem>();

        [JsonIgnore] public bool itemsChecked { get; set; }
        [JsonIgnore] public bool allItemsLinked { get; set; }
        [JsonIgnore] public int numberOfNotLinkedItems { get; set; }
    }

    public class OnlineInvoiceItem
    {
        public string productId { get; set; }
        public string productName { get; set; }
        public decimal quantity { get; set; }
        public decimal priceExclTax { get; set; }

        [JsonIgnore] public bool isLinked { get; set; }
        [JsonIgnore] public string pbrPrefixIndex { get; set; }
        [JsonIgnore] public int pbrArticleId { get; set; }
    }
}
