#!/usr/bin/env bash
# Starts the game server and update server stand-ins and the host (the game); the host reads commands on standard input.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build Game.sln -v q -nologo >/dev/null
dotnet tools/DataGen/bin/Debug/net10.0/DataGen.dll .
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll &
server=$!
dotnet stubs/UpdateServer/bin/Debug/net10.0/UpdateServer.dll update &
update=$!
trap 'kill $server $update 2>/dev/null' EXIT
dotnet stubs/Host/bin/Debug/net10.0/Host.dll "$@"
