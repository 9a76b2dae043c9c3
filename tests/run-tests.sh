#!/usr/bin/env bash
# Builds the solution and runs the tests, each area in a test host of its own, under Xvfb.
# Mono's Windows Forms keeps native state per process, and forms made on more than one thread
# in one long-lived host have crashed it at random (heap corruption in the runtime, no test
# failing); a host that crashes or stops answering within 3 minutes is started again, up to three tries,
# and so is one whose failure is Mono's own race on a window's invalid area ("Collection was modified"
# in System.Windows.Forms.Hwnd, when two threads' message loops meet on one window).
set -uo pipefail
cd "$(dirname "$0")/.."
export MONO_IOMAP=all
dotnet build ElviTor.sln || exit 1
groups=(
  "Data.|Coords.|Road.|Maps.|Resources.|Enums.|Core.|Communication.|Receiver."
  "UI." "UIControls." "Layout." "Screens."
  "Jobs.Start." "Jobs.Project." "Jobs.Parameter." "Jobs.Gps." "Jobs.Wizard."
  "Jobs.Setting." "Jobs.Cogo." "Jobs.Survey." "Jobs.Road."
)
passed=0; failed=0; status=0
for g in "${groups[@]}"; do
  filter=$(echo "$g" | sed 's/\([^|]*\)/FullyQualifiedName~ElviTor.Tests.\1/g')
  for try in 1 2 3; do
    out=$(timeout 180 xvfb-run -a dotnet test tests/ElviTor.Tests/ElviTor.Tests.csproj --no-build --filter "$filter" 2>&1)
    rc=$?
    if [ $rc -eq 0 ] || ! { [ $rc -eq 124 ] || echo "$out" | grep -q "Test host process crashed" ||
      echo "$out" | grep -A4 "Collection was modified" | grep -q "System.Windows.Forms.Hwnd"; }; then break; fi
    echo "== $g: the test host crashed or hung, or Mono's Hwnd race hit; once more (try $try)"
  done
  echo "$out" | grep -E "^\s+Failed |Passed!|Failed!|Error Message" -A12 | head -90
  line=$(echo "$out" | grep -E "Passed!|Failed!" | tail -1)
  p=$(echo "$line" | sed -n 's/.*Passed: *\([0-9]*\).*/\1/p'); f=$(echo "$line" | sed -n 's/.*Failed: *\([0-9]*\),.*/\1/p')
  passed=$((passed + ${p:-0})); failed=$((failed + ${f:-0}))
  if [ $rc -ne 0 ] || [ -z "$line" ]; then status=1; echo "== $g: FAILED (exit $rc)"; fi
done
echo "$passed passed, $failed failed"
exit $status
