// Stand-in for a supplier's web service (the real services cannot be had here). It serves the
// protocol of OnlineSuppliers.SupplierImplementation.OgolnySupplier on a loopback port:
// GET /faktury?od=yyyy-MM-dd&do=yyyy-MM-dd with HTTP Basic login and password answers the JSON
// list of the invoices issued in that range, from a data file; a wrong login gets 401.
//
// Usage: mono SerwisDostawcy.exe PORT DATA.json
// DATA.json: { "login": "...", "haslo": "...", "faktury": [ { "number": "...", "dateIssue":
// "2026-12-01", "valueExcludeTax": 10.0, "invoiceItems": [ { "productId": "...", "productName":
// "...", "quantity": 1, "priceExclTax": 10.0 } ] } ] }
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace SerwisDostawcy
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            Uruchom(int.Parse(args[0]), args[1]);
            Console.WriteLine("Serwis dostawcy: http://127.0.0.1:" + args[0] + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts serving in the background; the data file is read on every request.
        /// </summary>
        public static HttpListener Uruchom(int port, string plikDanych)
        {
            HttpListener serwer = new HttpListener();
            serwer.Prefixes.Add("http://127.0.0.1:" + port + "/");
            serwer.Start();
            new Thread(() =>
            {
                while (serwer.IsListening)
                {
                    HttpListenerContext kontekst;
                    try
                    {
                        kontekst = serwer.GetContext();
                    }
                    catch (HttpListenerException)
                    {
                        return;
                    }
                    catch (ObjectDisposedException)
                    {
                        return;
                    }
                    Odpowiedz(kontekst, JObject.Parse(File.ReadAllText(plikDanych)));
                }
            }) { IsBackground = true }.Start();
            return serwer;
        }

        private static void Odpowiedz(HttpListenerContext kontekst, JObject dane)
        {
            HttpListenerRequest zadanie = kontekst.Request;
            string oczekiwane = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(dane["login"] + ":" + dane["haslo"]));
            DateTime od, @do;
            string tresc;
            if (zadanie.Headers["Authorization"] != oczekiwane)
            {
                kontekst.Response.StatusCode = 401;
                tresc = "Nieprawidłowy login lub hasło.";
            }
            else if (zadanie.Url.AbsolutePath != "/faktury"
                || !DateTime.TryParseExact(zadanie.QueryString["od"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out od)
                || !DateTime.TryParseExact(zadanie.QueryString["do"], "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out @do))
            {
                kontekst.Response.StatusCode = 400;
                tresc = "Oczekiwano /faktury?od=yyyy-MM-dd&do=yyyy-MM-dd.";
            }
            else
            {
                tresc = new JArray(dane["faktury"].Where(f => ((DateTime)f["dateIssue"]).Date >= od && ((DateTime)f["dateIssue"]).Date <= @do)).ToString();
            }
            byte[] bajty = Encoding.UTF8.GetBytes(tresc);
            kontekst.Response.ContentType = "application/json; charset=utf-8";
            kontekst.Response.OutputStream.Write(bajty, 0, bajty.Length);
            kontekst.Response.Close();
        }
    }
}
