/*
 * Writes a delivery built from an online invoice. The constructor only stores the contractor id,
 * short name and invoice. Save inserts one dostawy header row, then one dostawy_pozycje row per
 * invoice item, all on one connection and transaction. The items are linked to the header through
 * the id that the header insert returns.
 */
using System;
using OnlineSuppliers.Structures.Dto;
using SelroTro.ObiektyDanych.Ustawienia;

namespace SelroTro.ObiektyDanych.Dostawa
{
    /// <summary>
    /// Dokument dostawy utworzony z faktury dostawcy online.
    /// </summary>
    public class CLDokumentyOnline
    {
        private readonly int _kontr_id;
        private readonly string _dostawca;
        private readonly OnlineInvoice _faktura;

        public CLDokumentyOnline(int kontr_id, string shortName, OnlineInvoice invoice)
        {
            _kontr_id = kontr_id;
            _dostawca = shortName;
            _faktura = invoice;
        }

        /// <summary>
        /// Zapisuje dokument dostawy i jego pozycje w jednej transakcji; przy błędzie nic nie
        /// zostaje zapisane.
        /// </summary>
        public bool Save()
        {
            using (var polaczenie = CLBaza.Polacz())
            using (var transakcja = polaczenie.BeginTransaction())
            {
                try
                {
                    // RETURNING dost_id makes ExecuteScalar yield the new header key, which every
                    // item row needs; only the date part of dateIssue is stored.
                    int dost_id = (int)CLBaza.Polecenie(polaczenie,
                        "INSERT INTO dostawy (kontr_id, dostawca, numer_faktury, data_faktury, wartosc_netto) VALUES (@p0, @p1, @p2, @p3, @p4) RETURNING dost_id",
                        _kontr_id, _dostawca, _faktura.number, _faktura.dateIssue.Date, _faktura.valueExcludeTax).ExecuteScalar();

                    foreach (OnlineInvoiceItem pozycja in _faktura.invoiceItems)
                    {
                        CLBaza.Polecenie(polaczenie,
                            "INSERT INTO dostawy_pozycje (dost_id, art_id, ilosc, cena_netto) VALUES (@p0, @p1, @p2, @p3)",
                            dost_id, pozycja.pbrArticleId, pozycja.quantity, pozycja.priceExclTax).ExecuteNonQuery();
                    }
                    transakcja.Commit();
                    return true;
                }
                catch (Exception)
                {
                    // Any exception during the inserts undoes the header and any items already
                    // written, and the caller sees only false, not the exception.
                    transakcja.Rollback();
                    return false;
                }
            }
        }
    }
}
