#!/usr/bin/env bash
# Builds LANNOTRA.dll, the stand-ins, the example and the tests into bin/.
set -e
cd "$(dirname "$0")"
bash stubs/native/build.sh bin
dotnet build tests/LANNOTRA.Tests.csproj -nologo -v q
