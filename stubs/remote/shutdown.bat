#!/bin/sh
# Stand-in for shutdown.bat of an MCD server host: the real one shuts the game server down; this marks this host's
# server stopped and answers "exit /B 128" as the real one does.
rm -f "$HOME/.running_$(echo $SSH_CONNECTION | cut -d' ' -f3)" && echo "exit /B 128"
