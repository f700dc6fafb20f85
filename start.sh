#!/usr/bin/env bash
# Builds panel UID08032B, creates its database from src/UID08032B.sql when there is none, and serves
# it on http://127.0.0.1:${PORT:-8080}/ through fastcgi-mono-server4 behind nginx.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
dotnet build src/UID08032B.csproj -v q -nologo
mkdir -p src/App_Data run
[ -f src/App_Data/UID08032B.db ] || sqlite3 src/App_Data/UID08032B.db < src/UID08032B.sql
cat > run/nginx.conf <<CONF
daemon off;
pid $PWD/run/nginx.pid;
error_log $PWD/run/nginx.log;
events {}
http {
  access_log $PWD/run/access.log;
  server {
    listen 127.0.0.1:$PORT;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
    }
    root $PWD/src;
  }
}
CONF
fastcgi-mono-server4 --applications=/:"$PWD/src" --socket=tcp:127.0.0.1:$FCGI_PORT > run/fastcgi.log 2>&1 &
trap 'kill $! 2>/dev/null' EXIT
echo "Open http://127.0.0.1:$PORT/UID08032B.aspx?ZZLiveBlock=LB-ADMIN-0001&UID08032A.XTM_NO=<transfer no.>"
nginx -c "$PWD/run/nginx.conf"
