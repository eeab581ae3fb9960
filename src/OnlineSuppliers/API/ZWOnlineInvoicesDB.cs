using System.Collections.Generic;
using SelroTro.ObiektyDanych.Ustawienia;

namespace OnlineSuppliers.API
{
    public class ZWOnlineInvoicesDB
    {
        /// <summary>
        /// Numery faktur, dla których nie ma jeszcze dokumentu dostawy tego dostawcy.
        /// </summary>
        public List<string> GetInvoicesNotExistingInDatabase(List<string> numbers, int kontr_id)
        {
            return CLBaza.Czytaj("SELECT n FROM unnest(@p0) n WHERE NOT EXISTS " +
                "(SELECT 1 FROM dostawy d WHERE d.kontr_id = @p1 AND d.numer_faktury = n)",
                r => r.GetString(0), numbers.ToArray(), kontr_id);
        }
    }
}
