#!/bin/bash
# Builds if needed, starts the unit stand-in (stubs/PowerHawkUnit: a 6X12 unit on 127.0.0.2 and a
# PH6320 unit on 127.0.0.3, with the Fluke's output in Fluke.log), the manufacturing database
# (001_Cal6320WinApp/db-setup.sh) and the stand-in serial port (stubs/SerialPort), then the PowerHawk
# Configuration Tool (under Xvfb when there is no display). Stops them when the program exits.
set -e
cd "$(dirname "$0")"
exe=001_Cal6320WinApp/bin/Debug/Cal6320WinApp.exe
if [ ! -f "$exe" ] || [ -n "$(find 00* stubs -newer "$exe" -name '*.cs*' -o -newer "$exe" -name '*.resx' -o -newer "$exe" -name '*.config' | head -1)" ]; then
    dotnet build Cal6320.sln -nologo -v q
fi

# Discovery requests go to the stand-in instead of the broadcast address.
sed -i 's|key="DiscoveryBroadcast" value="[^"]*"|key="DiscoveryBroadcast" value="127.0.0.1"|' "$exe.config"

# What the program tells the Fluke (GPIB stand-in) goes to Fluke.log; the units measure it as their line.
export NI4882_LOG=$PWD/Fluke.log
rm -f "$NI4882_LOG"
# The Windows tools that the 9320 search runs (ping, arp -a) are stand-ins that know the stand-in's units.
export PATH="$PWD/stubs/WindowsTools:$PATH" POWERHAWK_UNITS="$PWD/stubs/PowerHawkUnit/units.xml"
mono stubs/PowerHawkUnit/bin/Debug/PowerHawkUnit.exe stubs/PowerHawkUnit/units.xml > PowerHawkUnit.log 2>&1 &
standin=$!
# The 6X12 Production tab's serial port: a pseudo-terminal that the COM port list shows as
# /dev/ttyUSB-standin, which Mono opens through stubs/SerialPort's library; the Flash Magic
# stand-in (stubs/FlashMagic/FMPS) on PATH.
stubs/SerialPort/serialport.sh /dev/ttyUSB-standin &
socat=$!
for i in $(seq 50); do [ -e /dev/ttyUSB-standin ] && break; sleep 0.1; done
db=$PWD/001_Cal6320WinApp/db-setup.sh
trap 'kill $standin $socat 2>/dev/null; "$db" stop' EXIT
"$db"
export PATH="$PWD/stubs/FlashMagic:$PATH"
export LD_PRELOAD="$PWD/stubs/SerialPort/bin/ptyserial.so"

cd "$(dirname "$exe")"
if [ -z "$DISPLAY" ]; then
    xvfb-run -a -s "-screen 0 1280x1024x24" mono Cal6320WinApp.exe
else
    mono Cal6320WinApp.exe
fi
