#!/usr/bin/env bash
# Builds the native stand-ins into the output folder given (default ../../bin).
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here/../../bin}
mkdir -p "$out"
gcc -shared -fPIC -O2 -o "$out/libpac_i9028W.so" "$here/pac_i9028W.c"
gcc -shared -fPIC -O2 -o "$out/libPC_PlatFormBase.so" "$here/PC_PlatFormBase.c"
