#!/usr/bin/env bash
# The start: serves the banner files from stubs/banner on this machine, points the banner host at
# them, and runs the launcher's host program, which reads host inputs from standard input.
set -euo pipefail
cd "$(dirname "$0")/.."
port=${BANNER_PORT:-8765}
python3 -m http.server --bind 127.0.0.1 "$port" --directory stubs/banner >/dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
export WWW_HOST_MAP="img.vendor.example=127.0.0.1:$port"
dotnet build -nologo -v q -clp:NoSummary example/Example.csproj >/dev/null
dotnet run --no-build --project example/Example.csproj
