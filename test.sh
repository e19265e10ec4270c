#!/usr/bin/env bash
# Builds the program and its tests, starts the services they need (./start.sh --services) and
# runs the tests under Mono inside Xvfb. Ends with the line "N passed, N failed".
set -e
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The sales web service stand-in answers from this file, which the tests write.
export SALES_DATA=${SALES_DATA:-/tmp/invoiceonline-sales.json}
[ -f "$SALES_DATA" ] || echo "{}" > "$SALES_DATA"
./start.sh --services
dotnet build -v q -nologo tests/InvoiceOnline.Tests/InvoiceOnline.Tests.csproj >/dev/null
RUNNER=$(find ~/.nuget/packages/xunit.runner.console/2.9.3 -name xunit.console.exe -path '*/net48/*' | head -1)
timeout 1800 xvfb-run -a mono "$RUNNER" tests/InvoiceOnline.Tests/bin/Debug/net48/InvoiceOnline.Tests.dll -noshadow "$@" | tee /tmp/invoiceonline-tests.log || true
# Judged by the runner's summary: Mono may abort while shutting down after the tests finished.
summary=$(grep -E 'Total: [0-9]+' /tmp/invoiceonline-tests.log | tail -1)
[ -n "$summary" ] || { echo "0 passed, 1 failed"; exit 1; }
total=$(echo "$summary" | sed -E 's/.*Total: ([0-9]+).*/\1/')
failed=$(echo "$summary" | sed -E 's/.*Failed: ([0-9]+).*/\1/')
errors=$(echo "$summary" | sed -E 's/.*Errors: ([0-9]+).*/\1/')
skipped=$(echo "$summary" | sed -E 's/.*Skipped: ([0-9]+).*/\1/')
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$((failed + errors))" -eq 0 ] && [ "$total" -gt 0 ]
