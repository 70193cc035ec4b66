#!/usr/bin/env bash
# Builds everything and runs the tests (the README's test command): start.sh starts the database, the stand-in
# report server and the example site that the tests use.
set -euo pipefail
cd "$(dirname "$0")/.."
# The servers outlive this run, so they get none of the files that its caller holds open (such as the lock of a
# `flock LOCK bash scripts/test.sh`, which they would otherwise hold for their whole life); 255 is bash's own.
for fd in $(ls /proc/$$/fd); do
	if [ "$fd" -gt 2 ] && [ "$fd" -ne 255 ]; then eval "exec $fd>&-"; fi
done
bash scripts/start.sh >/dev/null
dotnet test OBSAVEL.Reporting.slnx "$@"
