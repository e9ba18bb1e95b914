#!/usr/bin/env bash
# Starts the local mail server (Debian's python3-aiosmtpd) on 127.0.0.1:25 unless one listens
# there; it prints every message it receives to stubs/smtp.log.
cd "$(dirname "$0")"
if ! (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null; then
  PYTHONUNBUFFERED=1 nohup /usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:25 >>smtp.log 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/25) 2>/dev/null && break; sleep 0.1; done
fi
