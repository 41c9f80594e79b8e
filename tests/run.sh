#!/usr/bin/env bash
# Builds the solution and runs every test under mono with a virtual display; the last line is
# "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build DalbeRex.slnx -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
mono stubs/LicenseService/bin/Debug/net48/LicenseService.exe 5087 > /dev/null &
license_service=$!
mono stubs/SqlServer/bin/Debug/net48/SqlServer.exe NORTEZO 14330 > /dev/null &
sql_server=$!
/usr/bin/python3 stubs/PartnerFtps/partner_ftps.py 2121 /srv/partner-ftps > /dev/null 2>&1 &
partner_ftps=$!
trap 'kill $license_service $sql_server $partner_ftps 2>/dev/null' EXIT
for port in 5087 14330 2121; do
    for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
done
out=$(mktemp)
xvfb-run -a mono "$runner" tests/DalbeRex.Tests/bin/Debug/net48/DalbeRex.Tests.dll -parallel none | tee "$out"
code=${PIPESTATUS[0]}
summary=$(grep -E 'Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+' "$out" | tail -n 1)
total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
errors=$(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary")
failed=$(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary")
skipped=$(sed -E 's/.*Skipped: ([0-9]+).*/\1/' <<<"$summary")
rm -f "$out"
if [ -z "$summary" ]; then
    echo "0 passed, 1 failed"
    exit 1
fi
echo "$((total - failed - skipped)) passed, $((failed + errors)) failed"
[ "$code" -eq 0 ] && [ "$((failed + errors))" -eq 0 ]
