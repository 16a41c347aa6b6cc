#!/bin/bash
# Builds Program.sln and runs every test project under Mono on an Xvfb screen.
# Ends with one line "N passed, N failed"; exits 0 only when all pass.
set -u
cd "$(dirname "$0")"
. ./tools/env.sh

dotnet build Program.sln -nologo -v q -clp:ErrorsOnly || { echo "build failed"; echo "0 passed, 1 failed"; exit 1; }

runner=$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe)
passed=0; failed=0
for dll in tests/*/bin/*.Tests.dll; do
  name=$(basename "$dll" .dll)
  rm -f "tests/$name/bin/results.xml"   # a runner that dies must not leave the last run's counts behind
  timeout -k 30 900 mono "$runner" "$dll" -noshadow -xml "tests/$name/bin/results.xml" > "tests/$name/bin/results.txt" 2>&1
  [ $? -eq 124 ] && [ ! -s "tests/$name/bin/results.xml" ] && echo "$name: runner stopped after 900 s (a hang); counted as failed"
  grep -A6 "\[FAIL\]" "tests/$name/bin/results.txt" | head -60
  total=$(grep -o 'total="[0-9]*"' "tests/$name/bin/results.xml" 2>/dev/null | head -1 | grep -o '[0-9]*')
  fail=$(grep -o 'failed="[0-9]*"' "tests/$name/bin/results.xml" 2>/dev/null | head -1 | grep -o '[0-9]*')
  err=$(grep -o 'errors="[0-9]*"' "tests/$name/bin/results.xml" 2>/dev/null | head -1 | grep -o '[0-9]*')
  skip=$(grep -o 'skipped="[0-9]*"' "tests/$name/bin/results.xml" 2>/dev/null | head -1 | grep -o '[0-9]*')
  if [ -z "$total" ]; then tail -20 "tests/$name/bin/results.txt"; failed=$((failed + 1)); continue; fi
  echo "$name: $((total - fail - skip)) passed, $fail failed, $err errors"
  passed=$((passed + total - fail - skip)); failed=$((failed + fail + err))
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ] && [ "$passed" -gt 0 ]
