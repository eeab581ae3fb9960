#!/usr/bin/env bash
# Tworzy rolę selrotro i bazę (domyślnie selrotro) na tym komputerze i wczytuje schemat.
# Użycie (jako root albo użytkownik z sudo): src/Baza/utworz_baze.sh [nazwa_bazy]
set -euo pipefail
baza=${1:-selrotro}
katalog=$(cd "$(dirname "$0")" && pwd)
psql_pg() { su postgres -c "psql -v ON_ERROR_STOP=1 -q $*"; }
psql_pg "-tc \"SELECT 1 FROM pg_roles WHERE rolname = 'selrotro'\"" | grep -q 1 \
    || psql_pg "-c \"CREATE ROLE selrotro LOGIN PASSWORD 'selrotro'\""
psql_pg "-c \"DROP DATABASE IF EXISTS $baza\""
psql_pg "-c \"CREATE DATABASE $baza OWNER selrotro\""
PGPASSWORD=selrotro psql -v ON_ERROR_STOP=1 -q -h localhost -U selrotro -d "$baza" -f "$katalog/schemat.sql"
echo "Baza $baza gotowa."
