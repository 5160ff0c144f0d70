#!/usr/bin/env bash
# Builds the program and its tests, then runs the tests under mono (WinForms under Xvfb).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build tests/PresenceControl.Tests -nologo -v q
runner=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3" -name xunit.console.exe -path '*net48*' | head -n 1)
MONO_IOMAP=all xvfb-run -a mono "$runner" tests/PresenceControl.Tests/bin/Debug/net48/PresenceControl.Tests.dll -noshadow
