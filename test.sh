#!/usr/bin/env bash
# Builds both parts and the tests, then runs the tests under Mono with a temporary registry
# (HOME for CurrentUser, MONO_REGISTRY_PATH for LocalMachine) and a display (Xvfb when none is set).
# Arguments go to the xunit console runner (e.g. -method NAME). Last line: "N passed, N failed".
set -eu
cd "$(dirname "$0")"
dotnet build tests/Tests.csproj -nologo -v quiet
out=tests/bin/Debug/net48
reg=$(mktemp -d)
mkdir -p "$reg/home" "$reg/machine"
run=(mono "$out/xunit.console.exe" "$out/Tests.dll" -noshadow -noappdomain "$@")
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a "${run[@]}"); fi
set +e
HOME="$reg/home" MONO_REGISTRY_PATH="$reg/machine" MONO_IOMAP=all "${run[@]}" | tee "$reg/log"
code=${PIPESTATUS[0]}
set -e
summary=$(grep -E 'Total: [0-9]+' "$reg/log" | tail -n 1)
num() { printf '%s\n' "$summary" | sed -E "s/.*$1: ([0-9]+).*/\\1/"; }
if [ -n "$summary" ]; then
  total=$(num Total); failed=$(( $(num Failed) + $(num Errors) ))
  echo "$(( total - failed - $(num Skipped) )) passed, $failed failed"
else
  echo "0 passed, 1 failed"; code=1
fi
rm -rf "$reg"
exit "$code"
