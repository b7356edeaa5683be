#!/bin/sh
# Stand-in for the MCD project's Admin_buildcr_tools.bat: the real one cleans the Release|Win32 build of
# Visual Studio and IncrediBuild. This removes what Admin_buildr_tools.bat wrote.
cd "$(dirname "$0")/.." && rm -rf bin/Release temp/Release
