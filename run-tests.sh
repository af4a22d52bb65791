#!/usr/bin/env bash
# Builds everything (the libraries, the stand-ins with libkernel32.so, the example, the tests)
# and runs the xunit tests under Mono and Xvfb. Ends with "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
dotnet build example/example.csproj -nologo -v q || exit 1
dotnet build tests/tests.csproj -nologo -v q || exit 1
cd bin/tests
export MONO_IOMAP=all
xvfb-run -a mono xunit.console.exe tests.dll -noappdomain -parallel none 2>&1 | tee test-output.txt
status=${PIPESTATUS[0]}
awk '/Total: [0-9]+/ { for (i = 1; i <= NF; i++) { if ($i == "Total:") t = $(i+1); if ($i == "Failed:") f = $(i+1); if ($i == "Errors:") e = $(i+1); if ($i == "Skipped:") k = $(i+1) }
     gsub(",", "", t); gsub(",", "", f); gsub(",", "", e); gsub(",", "", k); printf "%d passed, %d failed, %d skipped\n", t - f - e - k, f + e, k }' test-output.txt
exit $status
