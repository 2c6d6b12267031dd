#!/bin/bash
# Builds if needed and starts the PowerHawk Configuration Tool (under Xvfb when there is no display).
set -e
cd "$(dirname "$0")"
exe=001_Cal6320WinApp/bin/Debug/Cal6320WinApp.exe
if [ ! -f "$exe" ] || [ -n "$(find 00* stubs -newer "$exe" -name '*.cs*' -o -newer "$exe" -name '*.resx' -o -newer "$exe" -name '*.config' | head -1)" ]; then
    dotnet build Cal6320.sln -nologo -v q
fi

cd "$(dirname "$exe")"
if [ -z "$DISPLAY" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" mono Cal6320WinApp.exe
fi
exec mono Cal6320WinApp.exe
