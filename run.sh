#!/bin/bash
# Builds cylaria.Core into web/bin, makes the database, starts fastcgi-mono-server4 and nginx in
# the background (pids and output in .run/) and returns once the site answers on 127.0.0.1:8080.
set -e
cd "$(dirname "$0")"
root=$(pwd)
mkdir -p .run
dotnet publish src -o web/bin
bash db/setup.sh
cat > .run/nginx.conf <<CONF
pid $root/.run/nginx.pid;
error_log $root/.run/nginx.log;
events {}
http {
	access_log $root/.run/nginx.log;
	server {
		listen 127.0.0.1:8080;
		root $root/web;
		location / {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:9000;
		}
	}
}
CONF
fastcgi-mono-server4 --applications=/:$root/web --socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
echo $! > .run/fastcgi.pid
nginx -c $root/.run/nginx.conf
for i in $(seq 120); do
	code=$(curl -s -o /dev/null -w '%{http_code}' http://127.0.0.1:8080/ || true)
	[ "$code" != 000 ] && [ "$code" != 502 ] && exit 0
	sleep 1
done
echo "the site did not answer" >&2
exit 1
