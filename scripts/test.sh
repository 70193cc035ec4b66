#!/usr/bin/env bash
# Builds everything and runs the tests (the README's test command).
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/db.sh >/dev/null
bash scripts/reportserver.sh
bash scripts/start.sh >/dev/null
dotnet test OBSAVEL.Reporting.slnx "$@"
