#!/usr/bin/env bash
# Builds the site, makes its SQLite database from the schema when missing, and serves it on 127.0.0.1:8080.
set -e
cd "$(dirname "$0")/src"
dotnet build -nologo -v q
[ -f App_Data/UsersDB.db ] || sqlite3 App_Data/UsersDB.db < App_Data/schema.sql
nginx -c "$PWD/../nginx.conf" &
exec fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000
