#!/usr/bin/env bash
# Installs what the project needs from Debian, starts MariaDB on 127.0.0.1:3306 with the
# project's database, builds the solution, then:
#   ./run.sh test      runs the tests
#   ./run.sh console   runs the console program (lists the available team managers)
#   ./run.sh web       serves the web application on http://127.0.0.1:8080/ until stopped
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-complete libmono-system-web-mvc3.0-cil mariadb-server mono-fastcgi-server4 nginx-light"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $packages
fi

# MariaDB keeps its data in .data/mariadb; it is started once and left running.
data="$PWD/.data/mariadb"
sql() { mariadb --socket="$data/mysqld.sock" -uroot "$@"; }
if ! sql -e "select 1" >/dev/null 2>&1; then
    if [ ! -d "$data/mysql" ]; then
        mkdir -p "$data"
        mariadb-install-db --datadir="$data" --user=root >"$data/install.log"
    fi
    mariadbd --datadir="$data" --user=root --bind-address=127.0.0.1 --port=3306 \
        --socket="$data/mysqld.sock" --pid-file="$data/mysqld.pid" >>"$data/server.log" 2>&1 &
    for i in $(seq 60); do sql -e "select 1" >/dev/null 2>&1 && break; sleep 1; done
fi
sql <<'SQL'
CREATE DATABASE IF NOT EXISTS documentmanagement CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'documentmanagement'@'localhost' IDENTIFIED BY 'documentmanagement';
CREATE USER IF NOT EXISTS 'documentmanagement'@'127.0.0.1' IDENTIFIED BY 'documentmanagement';
GRANT ALL ON documentmanagement.* TO 'documentmanagement'@'localhost', 'documentmanagement'@'127.0.0.1';
SQL
sql documentmanagement < TelvoTec.DocumentManagement.Infrastructure/schema.sql

dotnet build TelvoTec.DocumentManagement.slnx -v q -nologo
case "${1:-}" in
    test) dotnet test TelvoTec.DocumentManagement.slnx --no-build ;;
    console) mono TelvoTec.DocumentManagement.Console/bin/Debug/net48/TelvoTec.DocumentManagement.Console.exe ;;
    web)
        mkdir -p .data/nginx
        fastcgi-mono-server4 /applications=/:"$PWD/TelvoTec.DocumentManagement" /socket=tcp:127.0.0.1:9000 \
            >.data/fastcgi.log 2>&1 &
        trap 'kill $!' EXIT
        echo "Serving http://127.0.0.1:8080/ (Ctrl-C stops it)"
        nginx -p "$PWD/" -c TelvoTec.DocumentManagement/nginx.conf ;;
    *) echo "usage: $0 test|console|web" >&2; exit 2 ;;
esac
