#!/usr/bin/env bash
# Runs PCtool once against the motor driver's stand-in: builds what is needed, starts the
# stand-in on the sample's port, runs PCtool in a copy of stubs/sample and prints output.txt.
set -euo pipefail
root=$(cd "$(dirname "$0")/.." && pwd)
stubs="$root/stubs/DriverStandIn/bin/Debug/net48"

dotnet build "$root/src/PCtool.csproj" -nologo -v q >/dev/null
dotnet build "$root/stubs/DriverStandIn/DriverStandIn.csproj" -nologo -v q >/dev/null

work=$(mktemp -d)
cp "$root"/stubs/sample/* "$work/"
cd "$work"

# The sample file is for A-BLCD005L1: 12 V (model 1), 8 A (current 2), layout 0, version 8065.
mono "$stubs/DriverStandIn.exe" --port "$work/ttyDriver" --model 1 --current 2 \
    --version 8065 --prm-version 1 --alarms 5,12,3 &
standin=$!
trap 'kill $standin 2>/dev/null || true' EXIT
for _ in $(seq 100); do [ -e ttyDriver ] && break; sleep 0.1; done

display=()
[ -n "${DISPLAY:-}" ] || display=(xvfb-run -a)
"${display[@]}" env MONO_IOMAP=all LD_PRELOAD="$stubs/libptyserial.so" \
    mono "$root/src/bin/Debug/net48/PCtool.exe" >"$work/console.log" 2>&1 &
pctool=$!
trap 'kill $pctool $standin 2>/dev/null || true' EXIT
wait $pctool || true

cat "$work/output.txt"
