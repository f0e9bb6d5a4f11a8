#!/usr/bin/env bash
# Starts the site as scripts/start.sh does, then runs the tests against it over HTTP.
set -eu
cd "$(dirname "$0")/.."
bash scripts/start.sh
export SITE_URL=${SITE_URL:-http://${SITE_HOST:-127.0.0.1}:${SITE_PORT:-8080}/}
dotnet test tests
