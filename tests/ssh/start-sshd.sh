#!/bin/bash
# Starts OpenSSH on 127.0.0.1:2222 with password login for the Net tests (user nmssh, password nmssh), and the same
# server on 127.0.0.1:22, where the program looks for the database host's SSH server (system monitor, plan download,
# UDX build). Idempotent: the user, host keys and config are made once; a running server is left as it is.
set -e
PORT=${SSH_TEST_PORT:-2222}
USER_NAME=${SSH_TEST_USER:-nmssh}
PASS=${SSH_TEST_PASSWORD:-nmssh}
DIR=/tmp/nm-sshd
[ -x /usr/sbin/sshd ] || { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq openssh-server >/dev/null; }
id "$USER_NAME" >/dev/null 2>&1 || useradd -m -s /bin/bash "$USER_NAME"
echo "$USER_NAME:$PASS" | chpasswd
mkdir -p "$DIR" /run/sshd
[ -f "$DIR/ssh_host_ed25519_key" ] || ssh-keygen -q -t ed25519 -N '' -f "$DIR/ssh_host_ed25519_key"
[ -f "$DIR/ssh_host_rsa_key" ] || ssh-keygen -q -t rsa -b 3072 -N '' -f "$DIR/ssh_host_rsa_key"
cat > "$DIR/sshd_config" <<CFG
ListenAddress 127.0.0.1
Port $PORT
HostKey $DIR/ssh_host_ed25519_key
HostKey $DIR/ssh_host_rsa_key
PidFile $DIR/sshd.pid
PasswordAuthentication yes
KbdInteractiveAuthentication no
UsePAM yes
AllowUsers $USER_NAME
Subsystem sftp internal-sftp
CFG
# The second server: the same settings on port 22, its own pid file
sed -e "s/^Port .*/Port 22/" -e "s/sshd.pid/sshd22.pid/" "$DIR/sshd_config" > "$DIR/sshd22_config"
start() { # config, pid file, port
  if [ -f "$2" ] && kill -0 "$(cat "$2")" 2>/dev/null; then return 0; fi
  /usr/sbin/sshd -f "$1"
  for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$3) 2>/dev/null && return 0; sleep 0.1; done
  echo "sshd did not start on port $3" >&2; return 1
}
start "$DIR/sshd_config" "$DIR/sshd.pid" "$PORT"
[ "$PORT" = 22 ] || start "$DIR/sshd22_config" "$DIR/sshd22.pid" 22
