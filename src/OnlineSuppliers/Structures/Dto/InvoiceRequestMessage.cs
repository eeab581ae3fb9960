using System.Collections.Generic;

namespace OnlineSuppliers.Structures.Dto
{
    /// <summary>
    /// Pola zapytania o faktury, które dostawca przyjmuje; Value wypełnia okno wyboru dat.
    /// </summary>
    public class InvoiceRequestMessage
    {
        public List<InvoiceRequestField> Fields { get; set; } = new List<InvoiceRequestField>();
    }

    public class InvoiceRequestField
    {
        public string Name { get; set; }
        public string Label { get; set; }
        /// <summary>
        /// Format daty, w którym zapisana jest wartość pola.
        /// </summary>
        public string Format { get; set; }
        public string Value { get; set; }
    }
}
