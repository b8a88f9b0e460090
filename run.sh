#!/usr/bin/env bash
# Installs Mono when it is missing, builds every library, starts moto (DynamoDB) with its tables and
# the stand-ins in stubs/ on 127.0.0.1, runs the tests (or the example: bash run.sh example), then
# stops what it started.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null; then
  apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y mono-complete
fi
dotnet build Program.slnx

export AWS_ACCESS_KEY_ID=local AWS_SECRET_ACCESS_KEY=local AWS_DEFAULT_REGION=us-east-1
export AWS_ENDPOINT_URL_DYNAMODB=http://127.0.0.1:5123
python3 -m moto.server -p 5123 >/dev/null 2>&1 &
pids=$!
trap 'kill $pids' EXIT
python3 stubs/elasticsearch.py 5124 >/dev/null 2>&1 & pids="$pids $!"
python3 stubs/recordservice.py 5125 >/dev/null 2>&1 & pids="$pids $!"
for port in 5123 5124 5125; do
  for i in $(seq 100); do (echo >/dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.2; done
done
bash src/DynamoDB/create-tables.sh "$AWS_ENDPOINT_URL_DYNAMODB"

if [ "${1:-}" = example ]; then
  mono example/bin/Debug/net48/Example.exe
else
  dotnet test tests/Tests.csproj
fi
