#!/usr/bin/env bash
# Starts SpeechExecLogTool under Mono with the stand-ins (see README.md); builds nothing.
# Arguments (e.g. -hidden, -licres) pass through to the program.
set -euo pipefail
repo="$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)"
inst="$repo/stubs/.installation"

export MONO_IOMAP=all
export MONO_REGISTRY_PATH="$inst/registry"
export XDG_CONFIG_HOME="$inst/appdata"
export MAPI_STANDIN_OUTBOX="$inst/outbox"
export EXPLORER_STANDIN_LOG="$inst/explorer.log"
export PATH="$repo/stubs/bin:$PATH"

if [ ! -d "$inst" ]; then
    mono "$repo/stubs/Installation/bin/Debug/net48/Installation.exe" "$inst" || { rm -rf "$inst"; exit 1; }
fi
mkdir -p "$MAPI_STANDIN_OUTBOX"

exe="$repo/src/SpeechExecLogTool/bin/Debug/net48/SpeechExecLogTool.exe"
if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a mono "$exe" "$@"
fi
exec mono "$exe" "$@"
