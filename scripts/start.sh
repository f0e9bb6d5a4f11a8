#!/usr/bin/env bash
# Installs what is missing, builds, prepares the database and starts the site:
# fastcgi-mono-server4 serving src/, behind nginx. Settings: SITE_HOST, SITE_PORT, FASTCGI_PORT.
set -eu
cd "$(dirname "$0")/.."
SITE_HOST=${SITE_HOST:-127.0.0.1}
SITE_PORT=${SITE_PORT:-8080}
FASTCGI_PORT=${FASTCGI_PORT:-9000}
missing=""
for package in mono-complete mono-fastcgi-server4 nginx-light postgresql; do
    dpkg -s $package > /dev/null 2>&1 || missing="$missing $package"
done
if [ -n "$missing" ]; then
    apt-get update
    DEBIAN_FRONTEND=noninteractive apt-get install -y $missing
fi
dotnet build src/DragAndDropSortableList.csproj

service postgresql start
sql() { su postgres -c "psql -tAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='sortablelist'")" = 1 ] || sql "CREATE ROLE sortablelist LOGIN PASSWORD 'sortablelist'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname='sortablelist'")" = 1 ] || sql "CREATE DATABASE sortablelist OWNER sortablelist"
PGPASSWORD=sortablelist psql -q -h 127.0.0.1 -U sortablelist -d sortablelist -f src/DragAndDropSortableList/Data/Model/DemoModel.sql

pkill -f fastcgi-mono-server4 || true
nohup fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FASTCGI_PORT > /tmp/sortablelist-fastcgi.log 2>&1 &
cat > /tmp/sortablelist-nginx.conf <<CONF
pid /tmp/sortablelist-nginx.pid;
error_log /tmp/sortablelist-nginx.log;
events {}
http {
    server {
        listen $SITE_HOST:$SITE_PORT;
        root $PWD/src;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_param PATH_INFO "";
            fastcgi_pass 127.0.0.1:$FASTCGI_PORT;
        }
    }
}
CONF
[ -f /tmp/sortablelist-nginx.pid ] && nginx -c /tmp/sortablelist-nginx.conf -s stop && sleep 1 || true
nginx -c /tmp/sortablelist-nginx.conf
for i in $(seq 60); do curl -sf -o /dev/null "http://$SITE_HOST:$SITE_PORT/AjaxMethods_ListMethods.aspx" && break; sleep 1; done
echo "Site: http://$SITE_HOST:$SITE_PORT/"
