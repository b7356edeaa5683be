#!/bin/sh
# Stand-in for the MCD project's Admin_buildcd_tools.bat: the real one cleans the Debug|Win32 build of
# Visual Studio and IncrediBuild. This removes what Admin_buildd_tools.bat wrote.
cd "$(dirname "$0")/.." && rm -rf bin/Debug temp/Debug
