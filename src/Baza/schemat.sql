-- Schemat bazy programu: tabele, których używają dostawcy online i faktury dostawców online.

CREATE TABLE kontrahenci (
    kontr_id serial PRIMARY KEY,
    nazwa text NOT NULL,
    skrot text
);

CREATE TABLE artykuly (
    art_id serial PRIMARY KEY,
    prefiks text NOT NULL,
    indeks text NOT NULL,
    nazwa text NOT NULL
);

-- interfejs_id i name odpowiadają wyliczeniu OnlineSuppliers.Enums.SupplierInterfaces.
CREATE TABLE interfejsy_dostawcow (
    interfejs_id integer PRIMARY KEY,
    name text NOT NULL,
    visible_name text NOT NULL
);

INSERT INTO interfejsy_dostawcow (interfejs_id, name, visible_name) VALUES
    (1, 'Ogolny', 'Ogólny'),
    (2, 'Stihl', 'Stihl');

CREATE TABLE dostawcy_online (
    dos_id serial PRIMARY KEY,
    kontr_id integer NOT NULL UNIQUE REFERENCES kontrahenci,
    interfejs_id integer NOT NULL REFERENCES interfejsy_dostawcow,
    aktywny boolean NOT NULL,
    sprawdz_cene boolean NOT NULL,
    pobieraj_dokumenty boolean NOT NULL,
    zamowienia boolean NOT NULL,
    zamowienia_automatyczne boolean NOT NULL,
    priorytet integer,
    dane_polaczenia text,
    plik_url text,
    plik_nazwa text,
    plik_login text,
    plik_haslo text
);

-- Symbol towaru u dostawcy powiązany z artykułem programu.
CREATE TABLE artykuly_dostawcow (
    kontr_id integer NOT NULL REFERENCES kontrahenci,
    art_id integer NOT NULL REFERENCES artykuly,
    symbol text NOT NULL,
    PRIMARY KEY (kontr_id, symbol)
);

CREATE TABLE dostawy (
    dost_id serial PRIMARY KEY,
    kontr_id integer NOT NULL REFERENCES kontrahenci,
    dostawca text,
    numer_faktury text NOT NULL,
    data_faktury date NOT NULL,
    wartosc_netto numeric(14, 2) NOT NULL
);

CREATE TABLE dostawy_pozycje (
    poz_id serial PRIMARY KEY,
    dost_id integer NOT NULL REFERENCES dostawy,
    art_id integer NOT NULL REFERENCES artykuly,
    ilosc numeric(14, 3) NOT NULL,
    cena_netto numeric(14, 2) NOT NULL
);
