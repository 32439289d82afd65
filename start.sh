#!/bin/sh
# Starts the whole program on 127.0.0.1: builds it, makes the database from its schema if missing,
# starts the mail servers and the PGP web service stand-in, then nginx + fastcgi-mono-server4
# serving PGPWebmail. Stop it with: ./start.sh stop
set -e
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
WEB=$ROOT/PGPWebmail
PORT=${PGPWEBMAIL_PORT:-8080}
export MONO_IOMAP=all

stop() {
    for f in "$RUN"/*.pid; do [ -f "$f" ] && kill "$(cat "$f")" 2>/dev/null; rm -f "$f"; done
    [ -x mail/mail.sh ] && mail/mail.sh stop || true
}
if [ "$1" = stop ]; then stop; exit 0; fi
stop
mkdir -p "$RUN"

dotnet build "$WEB/PGPWebmail.csproj" -v q -nologo
[ -f "$WEB/App_Data/PGPWebmailDb.sqlite" ] || sqlite3 "$WEB/App_Data/PGPWebmailDb.sqlite" < "$WEB/App_Data/PGPWebmailDb.sql"
[ -x mail/mail.sh ] && mail/mail.sh start
[ -x stubs/start.sh ] && stubs/start.sh "$RUN"

fastcgi-mono-server4 /applications=/:"$WEB" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"

cat > "$RUN/nginx.conf" <<NGINX
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
daemon off;
events { worker_connections 64; }
http {
    access_log $RUN/nginx-access.log;
    client_max_body_size 20m;
    client_body_temp_path $RUN/tmp;
    fastcgi_temp_path $RUN/tmp;
    proxy_temp_path $RUN/tmp;
    uwsgi_temp_path $RUN/tmp;
    scgi_temp_path $RUN/tmp;
    server {
        listen 127.0.0.1:$PORT;
        root $WEB;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:9000;
        }
    }
}
NGINX
mkdir -p "$RUN/tmp"
nginx -c "$RUN/nginx.conf" > /dev/null 2>&1 &
sleep 1
# The first request starts the application (Application_Start, and with it the POP3 receiver).
curl -s -o /dev/null --max-time 120 "http://127.0.0.1:$PORT/Account/LogOn" || true
echo "PGPWebmail: http://127.0.0.1:$PORT/"
