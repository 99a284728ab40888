#!/bin/sh
# Builds the ManagedNvr example and the render/database server stand-in, starts the stand-in on
# 127.0.0.1:1200 with its sample data, runs the example (arguments: address user password png)
# and stops the stand-in again. Run from anywhere.
set -e
here=$(cd "$(dirname "$0")" && pwd)
root=$(cd "$here/../.." && pwd)
dotnet build "$here/ManagedNvrExample.csproj" -nologo -v q
mono "$root/stubs/RenderServer/Server/bin/Debug/net48/RenderServer.exe" --port 1200 --data "$root/stubs/RenderServer/data" &
server=$!
trap 'kill $server' EXIT
sleep 1
mono "$here/bin/Debug/net48/ManagedNvrExample.exe" "$@"
