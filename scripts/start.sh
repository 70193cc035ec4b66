#!/usr/bin/env bash
# Starts the example site (example/): PostgreSQL with the schema and the example data, the stand-in report server,
# then the site in fastcgi-mono-server4 on 127.0.0.1:9100 behind nginx on 127.0.0.1:8080, and prints its URL.
# Run as root; running it again reloads the data and rebuilds. `bash scripts/start.sh stop` stops the site.
set -euo pipefail
cd "$(dirname "$0")/.."
site="$PWD/example"
run="${TMPDIR:-/tmp}/obsavel-site"
url="http://127.0.0.1:8080/"

stop() {
	for name in nginx fastcgi; do
		if [ -f "$run/$name.pid" ]; then
			kill "$(cat "$run/$name.pid")" 2>/dev/null || true
			rm -f "$run/$name.pid"
		fi
	done
}
if [ "${1:-start}" = stop ]; then
	stop
	exit 0
fi
mkdir -p "$run/temp"

# The database, and the example's report type over its own tables.
bash scripts/db.sh >/dev/null
PGPASSWORD=obsavel PGOPTIONS="-c client_min_messages=warning" \
	psql -h 127.0.0.1 -U obsavel -d obsavel_reporting -q -v ON_ERROR_STOP=1 -f example/ExampleData.sql
if [ -f scripts/reportserver.sh ]; then
	bash scripts/reportserver.sh
fi

# The site's bin, templates and scripts (none of them committed).
dotnet build src/OBSAVEL.Reporting.csproj --artifacts-path "$run/build" -nologo -v q >/dev/null
mkdir -p "$site/bin" "$site/Templates" "$site/_scripts"
cp "$run"/build/bin/OBSAVEL.Reporting/debug/*.dll "$run"/build/bin/OBSAVEL.Reporting/debug/*.pdb "$site/bin/"
cp src/SqlServerReportingServices/Templates/*.rdl "$site/Templates/"
if [ ! -f "$site/_scripts/jquery-1.5.1.js" ]; then
	# The npm package of jQuery 1.5.1 holds its sources; they are joined as its Makefile does.
	rm -rf "$run/npm" && mkdir -p "$run/npm"
	(cd "$run/npm" && npm install --no-save --no-audit --no-fund jquery@1.5.1 >/dev/null 2>&1)
	for f in intro core support data queue attributes event selector traversing manipulation css ajax ajax/jsonp ajax/script ajax/xhr effects offset dimensions outro; do
		cat "$run/npm/node_modules/jquery/jquery/src/$f.js"
	done | sed -e 's/.function..jQuery...{//' -e 's/}...jQuery..;//' -e 's/@DATE//' -e 's/@VERSION/1.5.1/' >"$run/jquery-1.5.1.js"
	mv "$run/jquery-1.5.1.js" "$site/_scripts/"
fi

cat >"$run/nginx.conf" <<EOF
daemon on;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
	access_log off;
	client_body_temp_path $run/temp/body;
	fastcgi_temp_path $run/temp/fastcgi;
	proxy_temp_path $run/temp/proxy;
	uwsgi_temp_path $run/temp/uwsgi;
	scgi_temp_path $run/temp/scgi;
	server {
		listen 127.0.0.1:8080;
		root $site;
		location / {
			index Default.aspx;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:9100;
		}
	}
}
EOF

# The site reads its report types once per process, so it starts afresh on the data just loaded.
if [ -f "$run/fastcgi.pid" ] && kill "$(cat "$run/fastcgi.pid")" 2>/dev/null; then
	while kill -0 "$(cat "$run/fastcgi.pid")" 2>/dev/null; do sleep 0.2; done
fi
nohup fastcgi-mono-server4 /socket=tcp:127.0.0.1:9100 /applications=/:"$site/" >"$run/fastcgi.log" 2>&1 &
echo $! >"$run/fastcgi.pid"
if [ -f "$run/nginx.pid" ] && kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null; then
	nginx -c "$run/nginx.conf" -e "$run/nginx-error.log" -s reload
else
	nginx -c "$run/nginx.conf" -e "$run/nginx-error.log"
fi

# The first request compiles the pages.
for _ in $(seq 120); do
	if curl -sf -o /dev/null --max-time 60 "${url}Default.aspx"; then
		echo "$url"
		exit 0
	fi
	sleep 1
done
echo "The example site does not answer at $url (see $run)." >&2
exit 1
