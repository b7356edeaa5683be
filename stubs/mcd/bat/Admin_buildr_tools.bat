#!/bin/sh
# Stand-in for the MCD project's Admin_buildr_tools.bat: the real one builds Release|Win32 with Visual Studio and
# IncrediBuild's joint compile (whose monitor /OpenMonitor opens). This writes the intermediates under temp/ and
# the build's output under bin/Release/, where the packagers take it.
cd "$(dirname "$0")/.." && mkdir -p temp/Release bin/Release || exit 1
echo "MCDServer Release objects" > temp/Release/MCDServer.obj
echo "MCDServer Release|Win32 build, arguments: $*" > bin/Release/MCDServer.exe
