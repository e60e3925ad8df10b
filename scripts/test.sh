#!/usr/bin/env bash
# Installs what is needed and builds (scripts/setup.sh), starts the site (scripts/start.sh),
# then runs the tests against it in headless Chromium.
set -euo pipefail
cd "$(dirname "$0")/.."
bash scripts/setup.sh
bash scripts/start.sh
node --test --test-concurrency=1 tests/
