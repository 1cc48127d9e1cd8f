#!/usr/bin/env bash
# Lays out the web application that runs a portal in a folder and serves it on 127.0.0.1:
# fastcgi-mono-server4 behind nginx.
#   site.sh start <site folder> <port>   lays out the folder (keeping its Portal, Pages and
#                                        settings) and starts both servers
#   site.sh stop <site folder>           stops them
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
bin="$here/../bin"
action="$1"; site="$(mkdir -p "$2" && cd "$2" && pwd)"; run="$site/.run"

if [ "$action" = stop ]; then
    # Waits until both have ended, so that their ports are free for the next start.
    for pidfile in "$run/nginx.pid" "$run/fastcgi.pid"; do
        [ -f "$pidfile" ] || continue
        pid="$(cat "$pidfile")"; kill "$pid" 2>/dev/null || true
        for i in $(seq 1 50); do ps -o stat= -p "$pid" | grep -qv Z || break; sleep 0.2; done
        kill -9 "$pid" 2>/dev/null || true; rm -f "$pidfile"
    done
    exit 0
fi

port="$3"; fcgi=$((port + 1))
# A server left on one of the ports would answer in place of this site's.
for p in $port $fcgi; do
    for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/$p) 2>/dev/null || continue 2; sleep 0.2; done
    echo "port $p is still in use by another server" >&2; exit 1
done
mkdir -p "$site/Bin" "$site/Portal" "$site/Pages" "$site/STORAGE_FOLDER" "$site/StorageStuff" "$run"
[ -e "$site/bin" ] || ln -s Bin "$site/bin"
cp -r "$here"/Site/*.as?x "$here/Site/Web.config" "$here/Site/App_Browsers" "$site/"
cp "$bin"/*.dll "$site/Bin/"
cp "$here/Site/obleRix.ASPRuntime.paddin" "$site/Bin/"
# The add-ins the web application runs: the serializer that loads the portal, the services, the
# database providers and the actions.
for addin in obleRix.XMLSerializer obleRix.PortalServices obleRix.SQLDatabaseProvider \
        obleRix.SQLExternalDataGroupProvider obleRix.Actions obleRix.ActionWordReport obleRix.SetRowValuesAction; do
    cp "$bin/$addin.pbaddin" "$site/Bin/$addin.paddin"
done
cp -r "$bin/SQLDBProvider" "$site/Bin/"
[ -f "$site/PortalConfig.xml" ] || cp "$bin/PortalConfig.xml" "$site/"
[ -f "$site/Bin/WindowsAccounts.xml" ] || cp "$bin/WindowsAccounts.xml" "$site/Bin/"

cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $run/body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$port;
        root $site;
        index Default.aspx;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_index Default.aspx;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$fcgi;
        }
    }
}
CONF
[ "$(id -u)" = 0 ] && sed -i "1i user root;" "$run/nginx.conf"

MONO_IOMAP=all nohup fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$fcgi \
    /printlog > "$run/fastcgi.log" 2>&1 &
echo $! > "$run/fastcgi.pid"
nginx -c "$run/nginx.conf"
for i in $(seq 1 30); do
    (exec 3<>/dev/tcp/127.0.0.1/$fcgi) 2>/dev/null && exit 0
    sleep 1
done
echo "fastcgi-mono-server4 did not start: see $run/fastcgi.log" >&2
exit 1
