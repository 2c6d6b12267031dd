#!/bin/bash
# Builds the solution and runs all tests under Mono (under Xvfb when there is no display).
# Ends with a line "N passed, N failed"; exits 0 only when all pass.
set -e
cd "$(dirname "$0")"
dotnet build Cal6320.sln -nologo -v q

out=tests/Cal6320WinApp.Tests/bin/Debug
# The runner sits beside the tests, so that the program's files (Templates/, the config) are found
# beside the entry assembly as they are beside Cal6320WinApp.exe.
cp "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net48/* "$out"/

# Discovery requests go to the unit stand-in that the tests start.
sed -i 's|key="DiscoveryBroadcast" value="[^"]*"|key="DiscoveryBroadcast" value="127.0.0.1"|' "$out/Cal6320WinApp.Tests.dll.config"

# The Windows tools that the 9320 search runs (ping, arp -a) are stand-ins that know the stand-in's units.
export PATH="$PWD/stubs/WindowsTools:$PATH"
export POWERHAWK_UNITS="$PWD/stubs/PowerHawkUnit/units.xml:$PWD/tests/Cal6320WinApp.Tests/units.xml"

# The manufacturing database the tests save to and read from.
001_Cal6320WinApp/db-setup.sh

# Download's serial port: a pseudo-terminal that the port list shows as /dev/ttyUSB-test, which Mono
# opens through stubs/SerialPort's library; the Flash Magic stand-in (stubs/FlashMagic/FMPS) on PATH.
stubs/SerialPort/serialport.sh /dev/ttyUSB-test &
socat=$!
for i in $(seq 50); do [ -e /dev/ttyUSB-test ] && break; sleep 0.1; done
trap 'kill $socat 2>/dev/null; 001_Cal6320WinApp/db-setup.sh stop' EXIT
export PATH="$PWD/stubs/FlashMagic:$PATH"

run=(env LD_PRELOAD="$PWD/stubs/SerialPort/bin/ptyserial.so" mono --debug xunit.console.exe Cal6320WinApp.Tests.dll -parallel none -xml TestResults.xml)
[ -z "$DISPLAY" ] && run=(xvfb-run -a "${run[@]}")
set +e
(cd "$out" && "${run[@]}" | grep -av '^DEBUG')
set -e

python3 - "$out/TestResults.xml" <<'PY'
import sys, xml.etree.ElementTree as ET
a = ET.parse(sys.argv[1]).getroot().find('assembly')
passed, failed = int(a.get('passed')), int(a.get('failed')) + int(a.get('errors', 0))
print("%d passed, %d failed" % (passed, failed))
sys.exit(1 if failed or passed == 0 else 0)
PY
