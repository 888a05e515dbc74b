#!/usr/bin/env bash
# Builds everything (program, stand-ins, tests) and runs all tests under Mono, headless.
set -euo pipefail
cd "$(dirname "${BASH_SOURCE[0]}")/.."
dotnet build tests/Tests.csproj
out=tests/bin/Debug/net48
# Tests give the registry a folder of their own; this one only keeps strays out of the system's.
export MONO_REGISTRY_PATH="$(mktemp -d)/registry"
rc=0
MONO_IOMAP=all xvfb-run -a mono "$out/xunit.console.exe" "$out/Tests.dll" -parallel none -xml "$out/TestResults.xml" || rc=$?
if [ -f "$out/TestResults.xml" ]; then
    python3 -c 'import sys, xml.etree.ElementTree as E; a = E.parse(sys.argv[1]).getroot().find("assembly"); print("Tests: %s passed, %s failed, %s skipped" % (a.get("passed"), a.get("failed"), a.get("skipped")))' "$out/TestResults.xml"
fi
exit $rc
