#!/bin/sh
# Stand-in for the MCD project's tools_package_b.bat: the real one packs scheme B of the built server with an
# archiver. This records the scheme in the file scheme and packs it with the build as tools_package.bat does.
cd "$(dirname "$0")" && echo B > scheme && exec ./tools_package.bat "$1" "$2" scheme
