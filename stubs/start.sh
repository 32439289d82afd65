#!/bin/bash
# Builds and starts the stand-in for the PGP web service (CriptografiaPGP/Program.cs) on
# 127.0.0.1:8733, with its gpg home and keyserver folder under the given run folder.
set -e
RUN=${1:-$(cd "$(dirname "$0")/.." && pwd)/.run}
cd "$(dirname "$0")/CriptografiaPGP"
mkdir -p "$RUN"
dotnet build -v q -nologo > "$RUN/pgp-build.log"
[ -f "$RUN/pgp.pid" ] && kill "$(cat "$RUN/pgp.pid")" 2> /dev/null || true
mkdir -p "$RUN/gnupg"
chmod 700 "$RUN/gnupg"
mono bin/CriptografiaPGP.exe http://127.0.0.1:8733/CriptografiaPGP "$RUN/gnupg" "$RUN/keyservers" > "$RUN/pgp.log" 2>&1 &
echo $! > "$RUN/pgp.pid"
for i in $(seq 1 30); do
    (exec 3<>/dev/tcp/127.0.0.1/8733) 2> /dev/null && exit 0
    sleep 1
done
echo "the PGP web service stand-in did not start" >&2
exit 1
