#!/usr/bin/env bash
# Builds the whole solution, starts the services the tests use, and runs the tests under Mono:
# each test folder (one part or program area) in a process of its own, since the program's
# settings and main window are process-wide. Prints the closing line "N passed, N failed";
# exits non-zero when the build or a test fails.
set -u
cd "$(dirname "$0")/.."
bash tests/services/start.sh
export DISPLAY=:99 MONO_IOMAP=all
dotnet build Nordemex.MPP.Workbench.sln -v q -nologo || exit 1
passed=0; failed=0; rc=0
for dir in tests/*/; do
  area=$(basename "$dir")
  ls "$dir"*.cs >/dev/null 2>&1 || continue
  log=/tmp/nm-tests-$area.log
  dotnet test tests/tests.csproj --no-build -nologo --filter "FullyQualifiedName~Nordemex.MPP.Tests.$area." \
    --logger "console;verbosity=normal" >"$log" 2>&1 || rc=1
  grep -E "^\s+(Passed|Failed|Skipped) " "$log"
  p=$(grep -oE "Passed: +[0-9]+" "$log" | tail -1 | grep -oE "[0-9]+")
  f=$(grep -oE "Failed: +[0-9]+" "$log" | tail -1 | grep -oE "[0-9]+")
  [ -n "${p:-}" ] || { echo "$area: no test result"; tail -20 "$log"; rc=1; }
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
done
echo "$passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
