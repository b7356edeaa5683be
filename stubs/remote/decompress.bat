#!/bin/sh
# Stand-in for decompress.bat of an MCD server host: unpacks the uploaded package /cygdrive/d/FtpRoot/workdir/<file>
# (a tar archive here, where the real one is a rar) into the version folder /cygdrive/d/MCD/Server/<name>.
mkdir -p "/cygdrive/d/MCD/Server/$2" && tar -xf "/cygdrive/d/FtpRoot/workdir/$1" -C "/cygdrive/d/MCD/Server/$2" && echo "exit /B 0" || echo "exit /B 1"
