#!/bin/sh
# Stand-in for shutdown2.bat of an MCD server host: the real one quickly shuts the game server down; this marks this host's
# server stopped and answers "exit /B 0" as the real one does.
rm -f "$HOME/.running_$(echo $SSH_CONNECTION | cut -d' ' -f3)" && echo "exit /B 0"
