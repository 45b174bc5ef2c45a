#!/usr/bin/env bash
# Installs what the site needs, builds it, creates TestDB when missing and starts
# fastcgi-mono-server4 behind nginx on 127.0.0.1.
#   bash start.sh                 serve in the foreground (Ctrl-C stops both servers)
#   bash start.sh --background    start both, record their PIDs in .run/*.pid and return
set -e
cd "$(dirname "$0")"
ROOT=$PWD
WEB=$ROOT/src/TechED_Demo.Web
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}

missing=
for p in mono-devel mono-fastcgi-server4 libmono-system-data-entity4.0-cil nginx postgresql; do
    dpkg -s $p >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >/dev/null
fi
dotnet build TechED_Demo.sln -nologo -v q
bash deploy/create-db.sh

mkdir -p .run/tmp
sed -e "s#@WEB@#$WEB#" -e "s#@PORT@#$PORT#" -e "s#@FCGI_PORT@#$FCGI_PORT#" deploy/nginx.conf > .run/nginx.conf
fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:$FCGI_PORT > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
nginx -p "$ROOT/.run/" -c "$ROOT/.run/nginx.conf" > .run/nginx.log 2>&1 &
echo $! > .run/nginx.pid
for i in $(seq 60); do
    curl -sf -o /dev/null "http://127.0.0.1:$PORT/Default.aspx" && break
    sleep 2
done
echo "TechED_Demo is served at http://127.0.0.1:$PORT/"
if [ "$1" != "--background" ]; then
    trap 'kill $(cat .run/fastcgi.pid .run/nginx.pid) 2>/dev/null' INT TERM EXIT
    wait
fi
