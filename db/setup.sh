#!/usr/bin/env bash
# Installs MariaDB (Debian's mariadb-server) when missing, starts it, creates the database and the
# user that App.config's dbConnect names, and loads db/schema.sql. Run as root; safe to run again.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
conn=$(grep -o 'key="dbConnect" value="[^"]*"' "$here/../src/norroMex/App.config")
setting() { echo "$conn" | grep -o "$1=[^;\"]*" | cut -d= -f2; }
db=$(setting Database); user=$(setting Uid); pwd=$(setting Pwd)

if ! command -v mariadbd >/dev/null 2>&1 && [ ! -x /usr/sbin/mariadbd ]; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y mariadb-server
fi

if ! mariadb-admin ping --silent >/dev/null 2>&1; then
  service mariadb start
  for i in $(seq 1 30); do mariadb-admin ping --silent >/dev/null 2>&1 && break; sleep 1; done
fi

mariadb <<SQL
CREATE DATABASE IF NOT EXISTS \`$db\`;
CREATE USER IF NOT EXISTS '$user'@'localhost' IDENTIFIED BY '$pwd';
CREATE USER IF NOT EXISTS '$user'@'127.0.0.1' IDENTIFIED BY '$pwd';
GRANT ALL PRIVILEGES ON \`$db\`.* TO '$user'@'localhost';
GRANT ALL PRIVILEGES ON \`$db\`.* TO '$user'@'127.0.0.1';
SQL
mariadb "$db" < "$here/schema.sql"
echo "db/setup.sh: MariaDB is running with database $db"
