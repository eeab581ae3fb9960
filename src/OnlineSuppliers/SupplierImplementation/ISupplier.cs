using System;
using System.Collections.Generic;
using OnlineSuppliers.Structures.Dto;

namespace OnlineSuppliers.SupplierImplementation
{
    /// <summary>
    /// Połączenie z serwisem dostawcy; publiczne właściwości tekstowe klasy, która go realizuje,
    /// to pola połączenia zapisywane w JSON.
    /// </summary>
    public interface ISupplier
    {
        OnlineSupplierActionResult TestConnection();

        List<OnlineInvoice> GetInvoices(DateTime from, DateTime to);
    }
}
