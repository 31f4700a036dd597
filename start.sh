#!/usr/bin/env bash
# Installs what is missing, starts MariaDB, creates the database ixlelin when it is missing, builds, starts
# fastcgi-mono-server4 and nginx on 127.0.0.1, prints the screen's URL and runs until stopped (Ctrl-C).
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh ixlelin
dotnet build Ixlelin.csproj -v q
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/web" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD/web" -c "$PWD/nginx.conf" &
echo "UID02807A: http://127.0.0.1:8080/UID02807A.aspx?ZZLiveBlock=LB-ADMIN"
wait
