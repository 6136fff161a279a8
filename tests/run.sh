#!/bin/bash
# Builds the whole solution and runs all tests under Mono and Xvfb; prints "N passed, N failed".
set -e -o pipefail
cd "$(dirname "$0")/.."
dotnet build MILATIA.sln -nologo -v q
export MONO_IOMAP=all
RUNNER="$HOME/.nuget/packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
set +e
xvfb-run -a mono "$RUNNER" tests/MILATIA.Tests/bin/Debug/net48/MILATIA.Tests.dll -noshadow -parallel none "$@" | tee "$log"
rc=$?
set -e
line=$(grep -oE 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+' "$log" | tail -1)
read -r total errors failed skipped <<<"$(echo "$line" | grep -oE '[0-9]+' | tr '\n' ' ')"
echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, ${skipped:-0} skipped"
[ -n "$line" ] && [ "$total" -gt 0 ] || exit 1
exit $rc
