#!/bin/sh
# Starts the program: builds it, makes sure the database is there, and opens the host stand-in's launcher
# with the module (under Xvfb when there is no display). An argument names a menu id to open at once.
set -e
cd "$(dirname "$0")"
dotnet build LANDANEX.RP.sln -v q -nologo
./createdb.sh --keep
export MONO_IOMAP=all
LAUNCHER=stubs/LANDANEX.Launcher/bin/Debug/net48/LANDANEX.Launcher.exe
if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono "$LAUNCHER" "$@"; fi
exec mono "$LAUNCHER" "$@"
