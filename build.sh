#!/usr/bin/env bash
# Installs what is missing (Debian's mono-complete, xvfb, xauth) and builds the whole solution.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null; then
  sudo=$([ "$(id -u)" = 0 ] || echo sudo)
  $sudo apt-get update -qq
  DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq mono-complete xvfb xauth >/dev/null
fi
dotnet build SaleSystemDemo.sln -nologo -v q
