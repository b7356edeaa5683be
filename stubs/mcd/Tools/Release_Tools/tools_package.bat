#!/bin/sh
# Stand-in for the MCD project's tools_package.bat: the real one packs the built server with an archiver into
# MCD_server<SVR_VERSION_NUMBER>_<SVN_NUMBER>.rar. This packs the project's bin/, and the files named after the
# two numbers, as a tar archive under that name.
cd "$(dirname "$0")" && [ -d ../../bin ] || { echo "nothing built" >&2; exit 1; }
strName="MCD_server$1_$2.rar"
shift 2
tar -cf "$strName" -C ../.. bin ${1:+-C "$PWD"} "$@"
