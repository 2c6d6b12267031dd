#!/bin/bash
# Stand-in serial port for the firmware download (start.sh, test.sh): builds this folder's library
# (bin/ptyserial.so: run mono with it in LD_PRELOAD so that Mono's SerialPort can open a pty), then
# becomes a socat that holds a pseudo-terminal linked as $1 (e.g. /dev/ttyUSB-standin: a name the
# port list shows) until killed.
set -e
cd "$(dirname "$0")"
mkdir -p bin
gcc -shared -fPIC -o bin/ptyserial.so ptyserial.c -ldl
exec socat pty,raw,echo=0,ignoreeof,link="$1" pty,raw,echo=0
