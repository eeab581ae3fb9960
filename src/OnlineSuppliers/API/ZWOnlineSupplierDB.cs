using System.Collections.Generic;
using System.Data;
using System.Linq;
using OnlineSuppliers.API.Model;
using OnlineSuppliers.Enums;
using SelroTro.ObiektyDanych.Ustawienia;

namespace OnlineSuppliers.API
{
    /// <summary>
    /// Definicje dostawców online w bazie: jedna definicja na kontrahenta.
    /// </summary>
    public class ZWOnlineSupplierDB
    {
        private const string Zapytanie =
            "SELECT d.dos_id, d.kontr_id, k.nazwa, k.skrot, d.interfejs_id, d.aktywny, d.sprawdz_cene, d.pobieraj_dokumenty, d.zamowienia, " +
            "d.zamowienia_automatyczne, d.priorytet, d.dane_polaczenia, d.plik_url, d.plik_nazwa, d.plik_login, d.plik_haslo " +
            "FROM dostawcy_online d JOIN kontrahenci k ON k.kontr_id = d.kontr_id";

        private const string Kolumny =
            "kontr_id, interfejs_id, aktywny, sprawdz_cene, pobieraj_dokumenty, zamowienia, zamowienia_automatyczne, priorytet, " +
            "dane_polaczenia, plik_url, plik_nazwa, plik_login, plik_haslo";

        /// <summary>
        /// Parametry wartości kolumn z Kolumny, w kolejności Wartosci(); @p13 to dos_id.
        /// </summary>
        private const string ParametryKolumn = "(@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12)";

        /// <summary>
        /// Kolumna z uprawnieniem do danej akcji (TypeOfPermissionAction).
        /// </summary>
        private static readonly Dictionary<short, string> KolumnyUprawnien = new Dictionary<short, string>
        {
            { (short)TypeOfPermissionAction.PobieranieFaktur, "pobieraj_dokumenty" }
        };

        private static OnlineSupplierDTO Wiersz(IDataRecord r)
        {
            return new OnlineSupplierDTO
            {
                dos_id = r.GetInt32(0),
                kontr_id = r.GetInt32(1),
                name = r.GetString(2),
                shortName = r.IsDBNull(3) ? "" : r.GetString(3),
                interfejs_id = r.GetInt32(4),
                isActive = r.GetBoolean(5),
                isPriceCheckEnabled = r.GetBoolean(6),
                isDocumentsDownloadingEnabled = r.GetBoolean(7),
                isOrderCreateEnabled = r.GetBoolean(8),
                isOrderAutomaticallyEnabled = r.GetBoolean(9),
                orderAutomaticallyPriority = r.IsDBNull(10) ? (int?)null : r.GetInt32(10),
                connectionData = r.IsDBNull(11) ? null : r.GetString(11),
                getFileUrl = r.IsDBNull(12) ? null : r.GetString(12),
                getFileName = r.IsDBNull(13) ? null : r.GetString(13),
                getFileLogin = r.IsDBNull(14) ? null : r.GetString(14),
                getFilePassword = r.IsDBNull(15) ? null : r.GetString(15)
            };
        }

        private static object[] Wartosci(OnlineSupplierDTO s)
        {
            return new object[]
            {
                s.kontr_id, s.interfejs_id, s.isActive, s.isPriceCheckEnabled, s.isDocumentsDownloadingEnabled, s.isOrderCreateEnabled,
                s.isOrderAutomaticallyEnabled, s.orderAutomaticallyPriority, s.connectionData, s.getFileUrl, s.getFileName,
                s.getFileLogin, s.getFilePassword, s.dos_id
            };
        }

        public OnlineSupplierInterfaceDTO[] GetSupplierInterfaces()
        {
            return CLBaza.Czytaj("SELECT interfejs_id, name, visible_name FROM interfejsy_dostawcow ORDER BY interfejs_id",
                r => new OnlineSupplierInterfaceDTO { interfejs_id = r.GetInt32(0), name = r.GetString(1), visible_name = r.GetString(2) }).ToArray();
        }

        public Dictionary<int, string> GetSuppliersInterfacesDictionary()
        {
            return GetSupplierInterfaces().ToDictionary(i => i.interfejs_id, i => i.visible_name);
        }

        public OnlineSupplierDTO[] GetListOfSuppliers()
        {
            return CLBaza.Czytaj(Zapytanie + " ORDER BY k.nazwa", Wiersz).ToArray();
        }

        /// <summary>
        /// Aktywni dostawcy, którzy mają uprawnienie do danej akcji.
        /// </summary>
        public OnlineSupplierDTO[] GetListOfSuppliersByActionPermission(short action)
        {
            return CLBaza.Czytaj(Zapytanie + " WHERE d.aktywny AND d." + KolumnyUprawnien[action] + " ORDER BY k.nazwa", Wiersz).ToArray();
        }

        public OnlineSupplierDTO GetSupplier(int kontr_id)
        {
            return CLBaza.Czytaj(Zapytanie + " WHERE d.kontr_id = @p0", Wiersz, kontr_id).FirstOrDefault();
        }

        public bool CheckIfContractorIsOnlineSupplier(int kontr_id)
        {
            return GetSupplier(kontr_id) != null;
        }

        /// <summary>
        /// Zapisuje nową definicję; kontrahent ma tylko jedną, więc istniejąca zostaje zastąpiona.
        /// </summary>
        public void InsertSupplier(OnlineSupplierDTO supplier)
        {
            CLBaza.Wykonaj("INSERT INTO dostawcy_online (" + Kolumny + ") VALUES " + ParametryKolumn +
                " ON CONFLICT (kontr_id) DO UPDATE SET (" + Kolumny + ") = " + ParametryKolumn,
                Wartosci(supplier));
        }

        public void UpdateSupplier(OnlineSupplierDTO supplier)
        {
            CLBaza.Wykonaj("UPDATE dostawcy_online SET (" + Kolumny + ") = " + ParametryKolumn +
                " WHERE dos_id = @p13", Wartosci(supplier));
        }

        public void DeleteSupplier(int kontr_id)
        {
            DeleteSupplierByContractorId(kontr_id);
        }

        public void DeleteSupplierByContractorId(int kontr_id)
        {
            CLBaza.Wykonaj("DELETE FROM dostawcy_online WHERE kontr_id = @p0", kontr_id);
        }

        public void SynchronizeSuppliersPriority(OnlinePriorityDTO[] priorities)
        {
            using (var polaczenie = CLBaza.Polacz())
            using (var transakcja = polaczenie.BeginTransaction())
            {
                foreach (OnlinePriorityDTO priority in priorities)
                {
                    CLBaza.Polecenie(polaczenie, "UPDATE dostawcy_online SET priorytet = @p0 WHERE kontr_id = @p1",
                        priority.Priority, priority.SupplierId).ExecuteNonQuery();
                }
                transakcja.Commit();
            }
        }
    }
}
