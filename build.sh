#!/usr/bin/env bash
# Builds every part into bin/; "./build.sh test" also runs the xunit tests under Xvfb.
set -eo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build Solnoria.sln -nologo -clp:ErrorsOnly
[ "$1" = test ] || exit 0
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
log=$(mktemp)
set +e
xvfb-run -a mono "$runner" tests/bin/Solnoria.Tests.dll -parallel none -noappdomain "${@:2}" 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
set -e
line=$(grep -E 'Total: [0-9]+' "$log" | tail -1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$line"); failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$line")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$line"); skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$line")
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
rm -f "$log"
exit $status
