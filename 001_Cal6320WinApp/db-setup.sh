#!/bin/bash
# Sets up and starts the manufacturing database the program reaches through ODBC
# ("DRIVER={Microsoft Access Driver (*.mdb)}", DBConnection in 001 and 006): MariaDB on a private
# data folder (.mariadb/ at the project root, or $PH_DB_DIR), on 127.0.0.1:3306, with MariaDB
# Connector/ODBC registered under that driver name. The program connects as the OS user, with no
# password, to the database powerhawk6320 (init_connect), loaded from PowerHawk6320.sql on the
# first start. `db-setup.sh stop` stops the server it started.
set -e
here=$(cd "$(dirname "$0")" && pwd)
data=${PH_DB_DIR:-$here/../.mariadb}
mkdir -p "$data"
data=$(cd "$data" && pwd)
pidfile=$data/mariadbd.pid
me=$(whoami)
admin=(mariadb --no-defaults --socket="$data/mysqld.sock" -u "$me")

if [ "$1" = stop ]; then
    if [ -f "$pidfile" ]; then
        pid=$(cat "$pidfile")
        kill "$pid" 2>/dev/null || true
        while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
    fi
    exit 0
fi

driver="Microsoft Access Driver (*.mdb)"
if ! odbcinst -q -d -n "$driver" >/dev/null 2>&1; then
    lib=$(ls /usr/lib/*/odbc/libmaodbc.so | head -1)
    printf '[%s]\nDescription=MariaDB Connector/ODBC\nDriver=%s\n' "$driver" "$lib" | odbcinst -i -d -r >/dev/null
fi

settings=(--no-defaults --datadir="$data" --lower-case-table-names=1)
if [ ! -d "$data/mysql" ]; then
    mariadb-install-db "${settings[@]}" --user="$me" --skip-test-db --auth-root-authentication-method=socket > "$data/install.log" 2>&1
fi

if ! { [ -f "$pidfile" ] && kill -0 "$(cat "$pidfile")" 2>/dev/null; }; then
    mariadbd "${settings[@]}" --user="$me" --socket="$data/mysqld.sock" --pid-file="$pidfile" \
        --log-error="$data/error.log" --port=3306 --bind-address=127.0.0.1 --skip-name-resolve \
        --sql-mode=MSSQL --init-connect='USE powerhawk6320' > /dev/null 2>&1 &
    for i in $(seq 100); do
        "${admin[@]}" -e 'SELECT 1' > /dev/null 2>&1 && break
        if ! kill -0 $! 2>/dev/null; then tail -5 "$data/error.log" >&2; exit 1; fi
        sleep 0.2
    done
fi

if [ -z "$("${admin[@]}" -N -e "SHOW DATABASES LIKE 'powerhawk6320'")" ]; then
    "${admin[@]}" < "$here/PowerHawk6320.sql"
fi
# The program's account: not SUPER, so that init_connect selects the database for it.
"${admin[@]}" -e "CREATE USER IF NOT EXISTS '$me'@'127.0.0.1';
    GRANT SELECT, INSERT, UPDATE, DELETE, EXECUTE ON powerhawk6320.* TO '$me'@'127.0.0.1'"
