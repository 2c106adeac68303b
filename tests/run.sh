#!/usr/bin/env bash
# Builds the whole solution, starts the services the tests use, and runs the tests under Mono.
# Prints the closing line "N passed, N failed"; exits non-zero when the build or a test fails.
set -u
cd "$(dirname "$0")/.."
bash tests/services/start.sh
export DISPLAY=:99 MONO_IOMAP=all
dotnet build Nordemex.MPP.Workbench.sln -v q -nologo || exit 1
dotnet test tests/tests.csproj --no-build -nologo --logger "console;verbosity=normal" 2>&1 | tee /tmp/nm-tests.log
rc=${PIPESTATUS[0]}
summary=$(grep -E "^(Passed|Failed)!|Total tests:" /tmp/nm-tests.log | tail -1)
passed=$(grep -oE "Passed: +[0-9]+" /tmp/nm-tests.log | tail -1 | grep -oE "[0-9]+")
failed=$(grep -oE "Failed: +[0-9]+" /tmp/nm-tests.log | tail -1 | grep -oE "[0-9]+")
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${passed:-0}" -gt 0 ] || exit 1
