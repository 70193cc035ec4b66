# Sourced by scripts/start.sh and scripts/reportserver.sh: runs an ASP.NET application in fastcgi-mono-server4 behind
# nginx on 127.0.0.1, with the nginx config, the pid files and the logs in ${TMPDIR:-/tmp}/obsavel-NAME.

# serve NAME VPATH DIR PORT FASTCGI_PORT: serves the application in DIR at http://127.0.0.1:PORT$VPATH (VPATH ends in /,
# and DIR in VPATH unless VPATH is /). A running fastcgi server of NAME is replaced, so the application starts afresh;
# a running nginx of NAME reloads its config.
serve() {
	local run="${TMPDIR:-/tmp}/obsavel-$1" vpath=$2 dir=$3 port=$4 fastcgi=$5
	local app=${vpath%/}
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
		listen 127.0.0.1:$port;
		root ${dir%"$app"};
		location $vpath {
			index Default.aspx;
			include /etc/nginx/fastcgi_params;
			fastcgi_param PATH_INFO "";
			fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
			fastcgi_pass 127.0.0.1:$fastcgi;
		}
	}
}
EOF
	stop_pid "$run/fastcgi.pid"
	nohup fastcgi-mono-server4 /socket=tcp:127.0.0.1:"$fastcgi" /applications="${app:-/}":"$dir/" >"$run/fastcgi.log" 2>&1 &
	echo $! >"$run/fastcgi.pid"
	if [ -f "$run/nginx.pid" ] && kill -0 "$(cat "$run/nginx.pid")" 2>/dev/null; then
		nginx -c "$run/nginx.conf" -e "$run/nginx-error.log" -s reload
	else
		nginx -c "$run/nginx.conf" -e "$run/nginx-error.log"
	fi
}

# unserve NAME: stops the nginx and the fastcgi server that serve NAME started.
unserve() {
	local run="${TMPDIR:-/tmp}/obsavel-$1"
	stop_pid "$run/nginx.pid"
	stop_pid "$run/fastcgi.pid"
}

# stop_pid FILE: stops the process whose id the file holds, waits until it is gone, and removes the file.
stop_pid() {
	local pid
	pid=$(cat "$1" 2>/dev/null) || return 0
	if kill "$pid" 2>/dev/null; then
		while kill -0 "$pid" 2>/dev/null; do sleep 0.2; done
	fi
	rm -f "$1"
}

# await URL TRIES: waits until the URL answers, trying once a second at most TRIES times; fails when it never does.
await() {
	for _ in $(seq "$2"); do
		if curl -sf -o /dev/null --max-time 60 "$1"; then
			return 0
		fi
		sleep 1
	done
	return 1
}
