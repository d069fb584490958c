#!/bin/bash
# Serves the portal on http://127.0.0.1:8080/: PostgreSQL with the schema, fastcgi-mono-server4 behind nginx.
set -e
W=$(cd "$(dirname "$0")" && pwd)/src/Manage/Portal
pg_ctlcluster 15 main status >/dev/null || pg_ctlcluster 15 main start
su postgres -c "psql -qc \"ALTER USER postgres PASSWORD 'postgres'\"; createdb manage 2>/dev/null || true"
PGOPTIONS=--client-min-messages=warning PGPASSWORD=postgres psql -q -h 127.0.0.1 -U postgres manage -f $W/App_Data/schema.sql
pkill -f fastcgi-mono-server4 && sleep 1 || true
fastcgi-mono-server4 /applications=/:$W /socket=tcp:127.0.0.1:9000 >/tmp/manage-fastcgi.log 2>&1 &
cat >/tmp/manage-nginx.conf <<CONF
pid /tmp/manage-nginx.pid;
error_log /tmp/manage-nginx.log;
events {}
http {
    server {
        listen 127.0.0.1:8080;
        root $W;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:9000;
            fastcgi_read_timeout 300;
        }
    }
}
CONF
nginx -c /tmp/manage-nginx.conf -s reload 2>/dev/null || nginx -c /tmp/manage-nginx.conf
for i in {1..60}; do # the first request compiles the views
    curl -sf -m 300 -o /dev/null http://127.0.0.1:8080/ && echo http://127.0.0.1:8080/ && exit
    sleep 1
done
exit 1
