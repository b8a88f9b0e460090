#!/usr/bin/env bash
# The schema of the table classes: creates their tables with the aws CLI at the DynamoDB endpoint
# given as $1 (for example http://127.0.0.1:5123), in the CLI's configured region.
set -euo pipefail
for table in ActChannelCfg ActChannelCfgRul CpnActMchinRcd CpnPyMchinRct; do
  aws dynamodb create-table --endpoint-url "$1" --table-name "$table" \
    --attribute-definitions AttributeName=IdKey,AttributeType=S AttributeName=ID,AttributeType=S \
    --key-schema AttributeName=IdKey,KeyType=HASH AttributeName=ID,KeyType=RANGE \
    --billing-mode PAY_PER_REQUEST >/dev/null
done
