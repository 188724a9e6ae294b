#!/bin/bash
# Builds the stand-ins, then serves the site (SITE, default src) at http://127.0.0.1:PORT/ (default 8080):
# nginx in front of fastcgi-mono-server4, which compiles the pages; Ctrl+C stops both.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
SITE=$(cd "${SITE:-src}" && pwd)
SITE=$SITE ./build.sh
RUN=$(mktemp -d)
cat > "$RUN/nginx.conf" <<CONF
user $(id -un);
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/error.log;
events { worker_connections 64; }
http {
    access_log off;
    charset utf-8;
    client_body_temp_path $RUN/body;
    proxy_temp_path $RUN/proxy;
    fastcgi_temp_path $RUN/fastcgi;
    uwsgi_temp_path $RUN/uwsgi;
    scgi_temp_path $RUN/scgi;
    server {
        listen 127.0.0.1:$PORT;
        root $SITE;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass unix:$RUN/fastcgi.sock;
        }
    }
}
CONF
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$SITE" /socket=unix /filename="$RUN/fastcgi.sock" &
FCGI=$!
trap 'kill $FCGI 2>/dev/null; nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null; rm -rf "$RUN"' EXIT
trap 'exit 0' INT TERM
echo "serving $SITE at http://127.0.0.1:$PORT/"
nginx -c "$RUN/nginx.conf" -g 'daemon off;' &
wait
