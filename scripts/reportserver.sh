#!/usr/bin/env bash
# Starts the stand-in report server (stubs/ReportServer) in the background: fastcgi-mono-server4 on
# 127.0.0.1:9101 behind nginx on 127.0.0.1:8081, so that its services answer at
# http://127.0.0.1:8081/ReportServer/ReportService.asmx, ReportService2005.asmx and ReportExecution2005.asmx.
# Does nothing when they already answer and its build is unchanged. `bash scripts/reportserver.sh stop` stops what it started.
set -euo pipefail
cd "$(dirname "$0")/.."
. scripts/serve.sh
site="$PWD/stubs/ReportServer"
url="http://127.0.0.1:8081/ReportServer/ReportService.asmx"

if [ "${1:-start}" = stop ]; then
	unserve reportserver
	exit 0
fi

built=$(stat -c %Y "$site/bin/ReportServer.dll" 2>/dev/null || true)
if ! build=$(dotnet build "$site/ReportServer.csproj" -nologo -v q 2>&1); then
	echo "$build" >&2
	exit 1
fi
if [ "$(stat -c %Y "$site/bin/ReportServer.dll")" = "$built" ] && curl -sf -o /dev/null --max-time 20 "$url?wsdl"; then
	exit 0
fi

serve reportserver /ReportServer/ "$site" 8081 9101
if ! await "$url?wsdl" 60; then
	echo "The stand-in report server does not answer at $url (see ${TMPDIR:-/tmp}/obsavel-reportserver)." >&2
	exit 1
fi
