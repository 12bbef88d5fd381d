#!/usr/bin/env bash
# Stand-in for the serial cable to the analyser: a pair of linked pseudo-terminals. The program's
# COM port setting names the first end, the analyser stand-in the second.
#   stubs/cable.sh [program end] [analyser end]
set -eu
exec socat "pty,raw,echo=0,link=${1:-/tmp/cobas-com}" "pty,raw,echo=0,link=${2:-/tmp/cobas-analyser}"
