#!/usr/bin/env bash
# The start: the server host name, the table data, the game server stand-in, then the host.
# Usage: bash host/start.sh [frames [account password]]
set -e
cd "$(dirname "$0")/.."
# The client finds the game server stand-in through this host name (ServerInfoMgr), never a fixed address.
grep -q "con1.gameserver.example" /etc/hosts || echo "127.0.0.1 con1.gameserver.example" >> /etc/hosts
dotnet run --project build/TableData
dotnet build stubs/GameServer/GameServer.csproj
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll stubs/GameServer/start &
server=$!
trap 'kill $server' EXIT
export GAME_PERSISTENT_DATA_PATH="${GAME_PERSISTENT_DATA_PATH:-$PWD/.persistent}"
dotnet run --project host -- "$@"
