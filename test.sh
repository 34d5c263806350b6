#!/usr/bin/env bash
# Builds every part, starts the SQL Server stand-in on a fresh database, and runs all tests under Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build Security.slnx
dotnet stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll 008_OrderTransaction2/Northwind.sql Northwind.db &
server=$!
trap 'kill $server' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null; do kill -0 $server; sleep 0.5; done
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe tests/bin/Debug/net48/Tests.dll
