#!/usr/bin/env bash
# Installs what is missing, starts MariaDB, recreates the test database, builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")"
./setup.sh ixlelin_test recreate
dotnet test tests/UID02807A.Tests
