#!/bin/sh
# Stand-in for startserver2.bat of an MCD server host: the real one starts the game server of version folder
# /cygdrive/d/MCD/Server/<name>; this marks this host's server running that version.
strState="$HOME/.running_$(echo $SSH_CONNECTION | cut -d' ' -f3)"
if [ -n "$1" ] && [ -d "/cygdrive/d/MCD/Server/$1" ]; then
	echo "$1" > "$strState" && echo "exit /B 0"
else
	echo "no version $1 in /cygdrive/d/MCD/Server"; echo "exit /B 1"
fi
