#!/usr/bin/env bash
# Builds everything and runs the tests (the README's test command): start.sh starts the database, the stand-in
# report server and the example site that the tests use.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/start.sh >/dev/null
dotnet test OBSAVEL.Reporting.slnx "$@"
