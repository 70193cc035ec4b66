#!/usr/bin/env bash
# Starts the example site (example/): PostgreSQL with the schema and the example data, the stand-in report server,
# then the site in fastcgi-mono-server4 on 127.0.0.1:9100 behind nginx on 127.0.0.1:8080, and prints its URL.
# Run as root; running it again reloads the data and rebuilds. `bash scripts/start.sh stop` stops the site.
set -euo pipefail
cd "$(dirname "$0")/.."
. scripts/serve.sh
site="$PWD/example"
run="${TMPDIR:-/tmp}/obsavel-site"
url="http://127.0.0.1:8080/"

if [ "${1:-start}" = stop ]; then
	unserve site
	exit 0
fi
mkdir -p "$run"

# The database, and the example's report type over its own tables.
bash scripts/db.sh >/dev/null
PGPASSWORD=obsavel PGOPTIONS="-c client_min_messages=warning" \
	psql -h 127.0.0.1 -U obsavel -d obsavel_reporting -q -v ON_ERROR_STOP=1 -f example/ExampleData.sql
bash scripts/reportserver.sh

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

# The site reads its report types once per process, so it starts afresh on the data just loaded.
serve site / "$site" 8080 9100
# The first request compiles the pages.
if ! await "${url}Default.aspx" 120; then
	echo "The example site does not answer at $url (see $run)." >&2
	exit 1
fi
echo "$url"
