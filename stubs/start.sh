#!/usr/bin/env bash
# Starts LICM with its stand-ins: builds, starts the LinkedIn stand-in (stubs/linkedin, sample
# network, port 8123) and the mail server unless they run, points LIAPIServer at the stand-in in
# the built licm.exe.config, puts the browser stand-in first on PATH and runs licm.exe under Mono.
# It needs a display; on a machine without one: xvfb-run -a bash stubs/start.sh
set -e
stubs="$(cd "$(dirname "$0")" && pwd)"
bin="$stubs/../src/bin/Debug/net48"
port=8123

dotnet build -nologo -v q "$stubs/../src/licm.csproj"

if ! (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; then
  cd "$stubs/linkedin"
  nohup /usr/bin/python3 server.py --data network.json --mailbox "$stubs/mailbox.jsonl" --port $port >>"$stubs/linkedin.log" 2>&1 &
  for _ in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
fi
bash "$stubs/smtp.sh"

sed -i "/name=\"LIAPIServer\"/,/<\/setting>/ s#<value>.*</value>#<value>http://127.0.0.1:$port</value>#" "$bin/licm.exe.config"
export PATH="$stubs/bin:$PATH"
cd "$bin"
exec mono licm.exe
