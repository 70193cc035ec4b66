#!/usr/bin/env bash
# Starts the stand-in report server (stubs/ReportServer) in the background: fastcgi-mono-server4 on
# 127.0.0.1:9101 behind nginx on 127.0.0.1:8081, so that its services answer at
# http://127.0.0.1:8081/ReportServer/ReportService.asmx, ReportService2005.asmx and ReportExecution2005.asmx.
# Does nothing when they already answer. `bash scripts/reportserver.sh stop` stops what it started.
set -euo pipefail
cd "$(dirname "$0")/.."
site="$PWD/stubs/ReportServer"
run="${TMPDIR:-/tmp}/obsavel-reportserver"
url="http://127.0.0.1:8081/ReportServer/ReportService.asmx"

if [ "${1:-start}" = stop ]; then
	for name in nginx fastcgi; do
		if [ -f "$run/$name.pid" ]; then
			kill "$(cat "$run/$name.pid")" 2>/dev/null || true
			rm -f "$run/$name.pid"
		fi
	done
	exit 0
fi

answers() { curl -sf -o /dev/null --max-time 20 "$url?wsdl"; }
if answers; then
	exit 0
fi

if [ ! -f "$site/bin/ReportServer.dll" ] || [ -n "$(find "$site" -maxdepth 1 -name '*.cs' -newer "$site/bin/ReportServer.dll")" ]; then
	dotnet build "$site/ReportServer.csproj" -nologo -v q >&2
fi

mkdir -p "$run/temp"
cat >"$run/nginx.conf" <<EOF
daemon on;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events { worker_connections 64; }
http {
	access_log off;
	client_body_buffer_size 16m;
	client_body_temp_path $run/temp/body;
	fastcgi_temp_path $run/temp/fastcgi;
	proxy_temp_path $run/temp/proxy;
	uwsgi_temp_path $run/temp/uwsgi;
	scgi_temp_path $run/temp/scgi;
	server {
		listen 127.0.0.1:8081;
		root $PWD/stubs;
		location /ReportServer/ {
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:9101;
		}
	}
}
EOF

if [ ! -f "$run/fastcgi.pid" ] || ! kill -0 "$(cat "$run/fastcgi.pid")" 2>/dev/null; then
	nohup fastcgi-mono-server4 /socket=tcp:127.0.0.1:9101 /applications=/ReportServer:"$site/" >"$run/fastcgi.log" 2>&1 &
	echo $! >"$run/fastcgi.pid"
fi
if [ ! -f "$run/nginx.pid" ] || ! kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null; then
	nginx -c "$run/nginx.conf" -e "$run/nginx-error.log"
fi

for _ in $(seq 60); do
	if answers; then
		exit 0
	fi
	sleep 1
done
echo "The stand-in report server does not answer at $url (see $run)." >&2
exit 1
