#!/usr/bin/env bash
# The start: the server host name, the table data, the game server and translation service stand-ins, then the host.
# Usage: bash host/start.sh [frames [account password]]
set -e
cd "$(dirname "$0")/.."
# The client finds the game server stand-in through this host name (ServerInfoMgr), never a fixed address.
grep -q "con1.gameserver.example" /etc/hosts || echo "127.0.0.1 con1.gameserver.example" >> /etc/hosts
dotnet run --project build/TableData
dotnet build stubs/GameServer/GameServer.csproj
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll stubs/GameServer/start &
server=$!
dotnet build stubs/Translate/Translate.csproj
dotnet stubs/Translate/bin/Debug/net10.0/Translate.dll "$PWD/stubs/Translate/bin/translate-ca.pem" 20443 &
translate=$!
trap 'kill $server $translate' EXIT
dotnet build host/Host.csproj
# The client reaches the translation service through this proxy and trusts the stand-in's authority
# (set after the builds, so a restore keeps the machine's).
export HTTPS_PROXY=http://127.0.0.1:20443 SSL_CERT_FILE="$PWD/stubs/Translate/bin/translate-ca.pem"
export GAME_PERSISTENT_DATA_PATH="${GAME_PERSISTENT_DATA_PATH:-$PWD/.persistent}"
dotnet run --no-build --project host -- "$@"
