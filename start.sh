#!/usr/bin/env bash
# Starts what InvoiceOnline needs on this machine (PostgreSQL with the schema, the tax API and
# sales web service stand-ins), then the program with the form asked for:
#   ./start.sh [FrmMain|FrmManagementInvoice|FrmManagementInvoiceExport|Form2]
#   ./start.sh --services    (only the services, for the tests)
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
BIN=src/bin/Debug/net48

dotnet build -v q -nologo src/InvoiceOnline.csproj >/dev/null
dotnet build -v q -nologo stubs/TaxApiServer/TaxApiServer.csproj >/dev/null
dotnet build -v q -nologo stubs/SalesWebService/SalesWebService.csproj >/dev/null

# PostgreSQL: start the cluster, create the role and the two databases with their schema when missing.
pg_ctlcluster 15 main start 2>/dev/null || true
until su postgres -c "pg_isready -q -h 127.0.0.1"; do sleep 1; done
psql_admin() { su postgres -c "psql -q -v ON_ERROR_STOP=1 $*"; }
if [ -z "$(psql_admin "-tAc \"SELECT 1 FROM pg_roles WHERE rolname='invoiceonline'\"")" ]; then
    psql_admin "-c \"CREATE ROLE invoiceonline LOGIN PASSWORD 'invoiceonline'\""
fi
for db in Payaneh:payaneh PayanehForoosh:payanehforoosh; do
    name=${db%%:*}; file=src/sql/${db##*:}.sql
    if [ -z "$(psql_admin "-tAc \"SELECT 1 FROM pg_database WHERE datname='$name'\"")" ]; then
        psql_admin "-c 'CREATE DATABASE \"$name\" OWNER invoiceonline'"
        PGPASSWORD=invoiceonline psql -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -U invoiceonline -d "$name" -f "$file" >/dev/null
    fi
done

# The stand-in servers, when not already listening.
start_server() { # port exe args...
    if ! (exec 3<>/dev/tcp/127.0.0.1/$1) 2>/dev/null; then
        local port=$1; shift
        nohup mono "$@" >"/tmp/invoiceonline-$port.log" 2>&1 &
        until grep -q listening "/tmp/invoiceonline-$port.log" 2>/dev/null; do sleep 0.5; done
    fi
}
start_server 5080 stubs/TaxApiServer/bin/Debug/net48/TaxApiServer.exe
start_server 8000 stubs/SalesWebService/bin/Debug/net48/SalesWebService.exe "${SALES_DATA:-stubs/SalesWebService/sales.json}"

[ "$1" = "--services" ] && exit 0
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a mono "$BIN/InvoiceOnline.exe" "$@"
fi
exec mono "$BIN/InvoiceOnline.exe" "$@"
