#!/usr/bin/env bash
# Installs Mono, MariaDB, nginx and the FastCGI host when missing, starts MariaDB and creates database $1
# from db/ixlelin.sql when it is missing ($2 = recreate: drops it first).
set -euo pipefail
cd "$(dirname "$0")"
packages="mono-complete mariadb-server mono-fastcgi-server4 nginx-light"
if ! dpkg -s $packages >/dev/null 2>&1; then
  apt-get update
  DEBIAN_FRONTEND=noninteractive apt-get install -y $packages
fi
mysqladmin ping >/dev/null 2>&1 || service mariadb start
if [ "${2:-}" = recreate ]; then mysql -e "DROP DATABASE IF EXISTS $1"; fi
if ! mysql -e "USE $1" 2>/dev/null; then
  mysql -e "CREATE DATABASE $1"
  mysql "$1" < db/ixlelin.sql
fi
mysql -e "CREATE USER IF NOT EXISTS 'ixlelin'@'localhost' IDENTIFIED BY 'ixlelin'; GRANT ALL ON $1.* TO 'ixlelin'@'localhost'"
