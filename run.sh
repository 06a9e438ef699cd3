#!/usr/bin/env bash
# Builds, then starts the cashier program with two terminal stand-ins on 127.0.0.1:9100 and
# 127.0.0.1:9101 (named in TERMINAL_ADDRESSES); the terminals stop when the window closes.
set -euo pipefail
cd "$(dirname "$0")"
bash build.sh
terminal=stubs/Terminal/bin/Debug/net48/Terminal.exe
mono $terminal --port 9100 & first=$!
mono $terminal --port 9101 & second=$!
trap 'kill $first $second 2>/dev/null' EXIT
export TERMINAL_ADDRESSES=127.0.0.1:9100,127.0.0.1:9101
if [ -n "${DISPLAY:-}" ]; then
  mono src/bin/Debug/net48/SaleSystemDemo.exe
else
  xvfb-run -a mono src/bin/Debug/net48/SaleSystemDemo.exe
fi
