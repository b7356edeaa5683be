#!/bin/sh
# Stand-in for the MCD game server hosts (Windows with Cygwin's sshd, the MCD server, and its .bat scripts in
# /usr/bin): makes this machine both servers of App.config, 127.0.0.1:2222 and 127.0.0.2:2222, with the login
# mcd/mcd, the stand-in scripts of this folder and the hosts' folders, and starts their sshd. Idempotent; run as root.
set -e
here=$(cd "$(dirname "$0")" && pwd)
if [ ! -x /usr/sbin/sshd ]; then
	apt-get update -qq
	DEBIAN_FRONTEND=noninteractive apt-get install -y -qq openssh-server
fi
id mcd >/dev/null 2>&1 || useradd -m -s /bin/sh mcd
echo mcd:mcd | chpasswd
for f in queryserver shutdown shutdown2 decompress startserver2; do install -m 755 "$here/$f.bat" /usr/bin/; done
install -d -o mcd -g mcd /cygdrive/d/FtpRoot/workdir /cygdrive/d/MCD/Server
mkdir -p /run/sshd
ssh-keygen -A >/dev/null
if ! { [ -f /run/sshd_mcd.pid ] && kill -0 "$(cat /run/sshd_mcd.pid)" 2>/dev/null; }; then
	/usr/sbin/sshd -f "$here/sshd_config"
fi
