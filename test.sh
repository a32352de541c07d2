#!/bin/sh
# Builds the solution and runs every test: installs the Debian packages it needs when they are missing,
# (re)creates the database, and runs the tests under Xvfb and Mono with a settings folder of their own.
set -e
cd "$(dirname "$0")"
PACKAGES="mono-devel libmono-system-windows-forms4.0-cil libmono-system-data4.0-cil xvfb xauth mariadb-server python3-pyftpdlib"
if ! command -v mono >/dev/null || ! command -v mysqld_safe >/dev/null || ! command -v xvfb-run >/dev/null \
  || ! /usr/bin/python3 -c "import pyftpdlib" 2>/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $PACKAGES
fi
./createdb.sh
dotnet build LANDANEX.RP.sln
# the run's own per-user settings (Mono's application-data folder), emptied: it neither reads nor leaves the user's
export XDG_CONFIG_HOME="${TMPDIR:-/tmp}/rp-test-config"
rm -rf "$XDG_CONFIG_HOME" && mkdir -p "$XDG_CONFIG_HOME"
MONO_IOMAP=all timeout 40m xvfb-run -a dotnet test LANDANEX.RP.sln --no-build
