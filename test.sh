#!/bin/sh
# Installs what the program needs on a fresh Debian machine, restores NuGet packages, starts the
# whole program with start.sh (mail servers, PGP web service stand-in, the web app the tests browse),
# builds and runs all tests.
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
PAQUETES="mono-complete mono-fastcgi-server4 nginx sqlite3 curl gnupg postfix dovecot-pop3d dovecot-lmtpd"
if ! dpkg -s $PAQUETES > /dev/null 2>&1; then
    SUDO=$( [ "$(id -u)" = 0 ] || echo sudo )
    $SUDO apt-get update -q
    DEBIAN_FRONTEND=noninteractive $SUDO apt-get install -y -q $PAQUETES
fi
dotnet restore tests/PGPWebmail.Tests.csproj
./start.sh
dotnet test tests/PGPWebmail.Tests.csproj --no-restore
