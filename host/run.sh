#!/usr/bin/env bash
# Starts the game-server stand-in on 127.0.0.1:5080 and the game (host/) together; commands come from standard input.
# The server keeps its players in .run/server-state.json and the game its data in ./data, so a restart goes on
# where the last run stopped; GAME_GIFT=1 starts the server with the gift switch on,
# GAME_WEBPAY=1 with web payment on (enwp = 1, PayRate 0).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build -nologo -v q stubs/GameServer -o .run/server >&2
dotnet build -nologo -v q host -o .run/host >&2
rm -f .run/server.log # the last run's "listening" line must not count
dotnet .run/server/GameServer.dll 5080 res .run/server-state.json >.run/server.log 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
# Waits for the server's own "listening" line: a client connecting while HttpListener.Start() runs can kill it.
until grep -qs 'GameServer listening' .run/server.log; do kill -0 $server 2>/dev/null || exit 1; sleep 0.1; done
dotnet .run/host/Host.dll
