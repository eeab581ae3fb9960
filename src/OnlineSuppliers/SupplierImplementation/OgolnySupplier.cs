using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Net;
using System.Text;
using Newtonsoft.Json;
using OnlineSuppliers.Structures.Dto;

namespace OnlineSuppliers.SupplierImplementation
{
    /// <summary>
    /// Dostawca bez własnego protokołu: faktury z zakresu dat pobiera żądaniem GET
    /// {adres}/faktury?od=rrrr-mm-dd&amp;do=rrrr-mm-dd z loginem i hasłem (HTTP Basic),
    /// a serwis odpowiada listą faktur w JSON.
    /// </summary>
    public class OgolnySupplier : ISupplier
    {
        [Display(Name = "Adres serwisu", GroupName = "ServiceAdress")]
        public string ServiceAdress { get; set; }

        [Display(Name = "Login", GroupName = "Obligatory")]
        public string Login { get; set; }

        [Display(Name = "Hasło", GroupName = "Obligatory")]
        public string Password { get; set; }

        public List<OnlineInvoice> GetInvoices(DateTime from, DateTime to)
        {
            using (WebClient klient = new WebClient())
            {
                klient.Proxy = null;
                klient.Encoding = Encoding.UTF8;
                klient.Headers[HttpRequestHeader.Authorization] =
                    "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(Login + ":" + Password));
                string odpowiedz = klient.DownloadString(
                    ServiceAdress.TrimEnd('/') + "/faktury?od=" + from.ToString("yyyy-MM-dd") + "&do=" + to.ToString("yyyy-MM-dd"));
                List<OnlineInvoice> faktury = JsonConvert.DeserializeObject<List<OnlineInvoice>>(odpowiedz);
                UzupelnijPozycje(faktury);
                return faktury;
            }
        }

        /// <summary>
        /// Uzupełnia pozycje faktur o dane, które niesie protokół danego dostawcy.
        /// </summary>
        protected virtual void UzupelnijPozycje(List<OnlineInvoice> faktury)
        {
        }

        public OnlineSupplierActionResult TestConnection()
        {
            try
            {
                GetInvoices(DateTime.Today, DateTime.Today);
                return new OnlineSupplierActionResult { isSuccessful = true, resultText = "Połączenie z dostawcą działa poprawnie." };
            }
            catch (WebException ex)
            {
                HttpWebResponse odpowiedz = ex.Response as HttpWebResponse;
                return new OnlineSupplierActionResult
                {
                    isSuccessful = false,
                    resultText = odpowiedz != null && odpowiedz.StatusCode == HttpStatusCode.Unauthorized
                        ? "Nieprawidłowy login lub hasło."
                        : "Brak połączenia z serwisem dostawcy: " + ex.Message
                };
            }
        }
    }
}
