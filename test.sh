#!/usr/bin/env bash
# Builds everything, then runs the tests under Mono in a virtual display.
set -e
cd "$(dirname "$0")"
bash build.sh
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" bin/LANNOTRA.Tests.dll -noshadow -noappdomain -parallel none
