#!/bin/sh
# Stand-in for the MCD project's Admin_buildd_tools.bat: the real one builds Debug|Win32 with Visual Studio and
# IncrediBuild's joint compile (whose monitor /OpenMonitor opens). This writes the intermediates under temp/ and
# the build's output under bin/Debug/, where the packagers take it.
cd "$(dirname "$0")/.." && mkdir -p temp/Debug bin/Debug || exit 1
echo "MCDServer Debug objects" > temp/Debug/MCDServer.obj
echo "MCDServer Debug|Win32 build, arguments: $*" > bin/Debug/MCDServer.exe
