/*
 * Wraps Npgsql access. Polacz opens a new connection from configuration, and Polecenie builds a
 * command with positional parameters. Wykonaj and Czytaj each open, use and dispose their own
 * connection on every call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using Npgsql;

namespace SelroTro.ObiektyDanych.Ustawienia
{
    /// <summary>
    /// Połączenie z bazą programu według łańcucha "SelroTro" z pliku konfiguracyjnego.
    /// Parametry zapytań nazywają się @p0, @p1, ... w kolejności podania.
    /// </summary>
    public static class CLBaza
    {
        public static NpgsqlConnection Polacz()
        {
            var polaczenie = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["SelroTro"].ConnectionString);
            polaczenie.Open();
            return polaczenie;
        }

        public static NpgsqlCommand Polecenie(NpgsqlConnection polaczenie, string sql, params object[] parametry)
        {
            var polecenie = new NpgsqlCommand(sql, polaczenie);
            for (int i = 0; i < parametry.Length; i++)
            {
                polecenie.Parameters.AddWithValue("p" + i, parametry[i] ?? DBNull.Value);
            }
            return polecenie;
        }

        public static int Wykonaj(string sql, params object[] parametry)
        {
            using (var polaczenie = Polacz())
            {
                return Polecenie(polaczenie, sql, parametry).ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Reads every row into the list before the connection closes, and the mapper sees each
        /// record only while it is current; a query with no rows gives an empty list.
        /// </summary>
        public static List<T> Czytaj<T>(string sql, Func<IDataRecord, T> wiersz, params object[] parametry)
        {
            var wynik = new List<T>();
            using (var polaczenie = Polacz())
            using (var czytnik = Polecenie(polaczenie, sql, parametry).ExecuteReader())
            {
                while (czytnik.Read())
                {
                    wynik.Add(wiersz(czytnik));
                }
            }
            return wynik;
        }
    }
}
