#!/bin/sh
# Stops the web host that start.sh started. Usage: stop.sh [port] (as for start.sh)
PORT=${1:-${SCALEWEB_PORT:-8080}}
RUN=${SCALEWEB_RUN:-/tmp/scalewebservice-$PORT}
[ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop
[ -f "$RUN/fastcgi.pid" ] && kill "$(cat "$RUN/fastcgi.pid")" 2>/dev/null
rm -f "$RUN/fastcgi.pid"
exit 0
