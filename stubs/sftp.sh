#!/usr/bin/env bash
# The SFTP storage: Debian's OpenSSH on 127.0.0.1:2222 with a user of its own (webcamftp), as
# data.json's ftp_list names it. Needs root. Does nothing when it already runs.
set -e
dir=/var/lib/webcam-sftp
if [ -f $dir/sshd.pid ] && kill -0 "$(cat $dir/sshd.pid)" 2>/dev/null; then exit 0; fi
id webcamftp >/dev/null 2>&1 || useradd -m -s /bin/sh webcamftp
echo 'webcamftp:webcamftp-pw' | chpasswd
mkdir -p $dir /run/sshd
[ -f $dir/host_key ] || ssh-keygen -q -t ed25519 -N '' -f $dir/host_key
cat > $dir/sshd_config <<CFG
Port 2222
ListenAddress 127.0.0.1
HostKey $dir/host_key
PidFile $dir/sshd.pid
PasswordAuthentication yes
KbdInteractiveAuthentication no
UsePAM no
AllowUsers webcamftp
Subsystem sftp internal-sftp
CFG
/usr/sbin/sshd -f $dir/sshd_config
