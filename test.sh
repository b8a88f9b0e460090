#!/usr/bin/env bash
# Builds every library and runs the tests under Mono, installing Mono when it is missing.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete
fi
dotnet build Program.slnx
dotnet test tests/Tests.csproj
