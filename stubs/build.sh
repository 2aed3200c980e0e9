#!/bin/sh
# Builds the C stand-ins into the folder given (default stubs/lib); start the service
# with LD_LIBRARY_PATH pointing there, or give the folder the service starts from.
set -e
here=$(dirname "$0")
out=${1:-$here/lib}
mkdir -p "$out"
gcc -shared -fPIC -o "$out/libkernel32.dll.so" "$here/kernel32.c"
gcc -shared -fPIC -o "$out/libwinspool.Drv.so" "$here/winspool.c"
