#!/bin/sh
# Stand-in for queryserver.bat of an MCD server host: says whether the game server of this host (the address
# that the client reached, kept apart from the other's) runs: "exit /B 0" when it is stopped.
strState="$HOME/.running_$(echo $SSH_CONNECTION | cut -d' ' -f3)"
if [ -f "$strState" ]; then echo "running $(cat "$strState")"; echo "exit /B 1"; else echo "exit /B 0"; fi
