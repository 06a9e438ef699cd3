#!/usr/bin/env bash
# Builds, then runs the tests under Xvfb with the xunit console runner on Mono.
set -euo pipefail
cd "$(dirname "$0")"
bash build.sh
packages=$(dotnet nuget locals global-packages --list | sed 's/^global-packages: *//')
status=0
xvfb-run -a mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
  tests/bin/Debug/net48/SaleSystemDemo.Tests.dll -noshadow | tee /tmp/salesystemdemo-tests.log || status=$?
# The closing line "N passed, N failed", from the runner's summary.
sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/salesystemdemo-tests.log |
  awk '{ print "tests: " $1 - $2 - $3 - $4 " passed, " $2 + $3 " failed, " $4 " skipped" }'
exit $status
