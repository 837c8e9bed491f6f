#!/usr/bin/env bash
# Starts the web service (n_webservice.asmx) on 127.0.0.1:${PORT:-8080}: fastcgi-mono-server4 behind nginx,
# and the stand-in for the outside web (stubs/tracking-site) on ${TRACKING_PORT:-8089}, web.config's proxy.
#   ./start.sh        build if needed, start, wait until it answers
#   ./start.sh stop   stop what a start left running
# The server runs in RUN_DIR, so files the code writes to relative paths (pictures) land there.
set -euo pipefail
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
TRACKING_PORT=${TRACKING_PORT:-8089}
RUN=${RUN_DIR:-/tmp/webservice-run}
WEBROOT=$PWD/src/PBWebApp

stop() {
  for p in nginx fastcgi tracking; do
    [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null || true
    rm -f "$RUN/$p.pid"
  done
}
if [ "${1:-}" = stop ]; then stop; exit 0; fi

stop
mkdir -p "$RUN/tmp"
[ -f "$WEBROOT/bin/webservice.dll" ] && [ -f "$WEBROOT/bin/libcrypt32.so" ] || dotnet build src/webservice.csproj -nologo -v q
TRACKING_PORT=$TRACKING_PORT nohup python3 stubs/tracking-site/server.py >"$RUN/tracking.log" 2>&1 &
echo $! >"$RUN/tracking.pid"
export MONO_IOMAP=all
(cd "$RUN" && exec nohup fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:"$FCGI_PORT" >"$RUN/fastcgi.log" 2>&1) &
echo $! >"$RUN/fastcgi.pid"
cat >"$RUN/nginx.conf" <<CONF
pid $RUN/nginx.pid;
error_log $RUN/nginx-error.log;
events {}
http {
  access_log off;
  client_body_temp_path $RUN/tmp; proxy_temp_path $RUN/tmp; fastcgi_temp_path $RUN/tmp;
  uwsgi_temp_path $RUN/tmp; scgi_temp_path $RUN/tmp;
  server {
    listen 127.0.0.1:$PORT;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
nginx -c "$RUN/nginx.conf" -p "$RUN"
for i in $(seq 1 60); do
  if curl -fs "http://127.0.0.1:$PORT/n_webservice.asmx/gettoday" >/dev/null 2>&1; then
    echo "n_webservice.asmx answers on http://127.0.0.1:$PORT/n_webservice.asmx"; exit 0
  fi
  sleep 1
done
echo "the service did not answer; see $RUN/fastcgi.log" >&2
exit 1
