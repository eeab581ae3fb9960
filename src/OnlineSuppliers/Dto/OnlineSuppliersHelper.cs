using OnlineSuppliers.Enums;
using OnlineSuppliers.Structures.Dto;

namespace OnlineSuppliers.Dto
{
    public static class OnlineSuppliersHelper
    {
        /// <summary>
        /// Symbol, pod którym zapisuje się powiązanie pozycji z artykułem: numer towaru u dostawcy,
        /// po którym sprawdzanie pozycji szuka powiązania.
        /// </summary>
        public static string GetArticleSymbol(OnlineInvoiceItem item, SupplierInterfaces supplierInterface)
        {
            return item.productId;
        }
    }
}
