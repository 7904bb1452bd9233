#!/bin/sh
# Starts the web service in its host: fastcgi-mono-server4 behind nginx on 127.0.0.1.
# Usage: start.sh [port]   (default $SCALEWEB_PORT, else 8080; FastCGI listens on port + 1)
# SCALEWEB_APP names the application folder (default: src beside this script), SCALEWEB_RUN the
# folder for the host's own files (default /tmp/scalewebservice-<port>). The scale-key service
# stand-in must be running (see README).
set -e
PORT=${1:-${SCALEWEB_PORT:-8080}}
FCGI_PORT=$((PORT + 1))
APP=$(cd "${SCALEWEB_APP:-$(dirname "$0")/src}" && pwd)
RUN=${SCALEWEB_RUN:-/tmp/scalewebservice-$PORT}
mkdir -p "$RUN"
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $RUN;
    fastcgi_temp_path $RUN;
    server {
        listen 127.0.0.1:$PORT;
        root $APP;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_split_path_info ^(.+\.asmx)(.*)\$;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO \$fastcgi_path_info;
        }
    }
}
CONF
# Mono maps kernel32 to the process itself, so the kernel32 stand-in is preloaded into the host.
LD_PRELOAD="$APP/bin/Native/libkernel32.so" MONO_IOMAP=all \
    nohup fastcgi-mono-server4 /applications=/:"$APP" /socket=tcp:127.0.0.1:$FCGI_PORT \
    > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
nginx -c "$RUN/nginx.conf"
echo "ScaleWebService: http://127.0.0.1:$PORT/WebService.asmx"
