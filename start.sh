#!/usr/bin/env bash
# Builds the site, makes its database when missing, and serves it on 127.0.0.1:$PORT
# through fastcgi-mono-server4 (on $FCGI_PORT) behind nginx, until it is stopped.
set -e
cd "$(dirname "$0")/src"
port=${PORT:-8080} fcgi=${FCGI_PORT:-9000} run=$(mktemp -d)
dotnet build -nologo -v q
[ -f App_Data/Student.db ] || sqlite3 App_Data/Student.db < App_Data/Student.sql
cat > "$run/nginx.conf" <<CONF
daemon off; pid $run/nginx.pid; error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/body; fastcgi_temp_path $run/fastcgi; proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi; scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port; root $PWD;
    location / { fastcgi_pass 127.0.0.1:$fcgi; include /etc/nginx/fastcgi.conf; fastcgi_param PATH_INFO ""; }
  }
}
CONF
trap 'exit' INT TERM
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
fastcgi-mono-server4 /applications=/:"$PWD"/ /socket=tcp:127.0.0.1:$fcgi &
nginx -c "$run/nginx.conf" &
echo "Serving http://127.0.0.1:$port/"
wait
