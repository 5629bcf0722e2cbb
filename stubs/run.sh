#!/usr/bin/env bash
# Runs the program (start) or the tests (test) beside the lock stand-in.
#   bash stubs/run.sh start [firmware version]   the program, under Xvfb when there is no display;
#                                                 type "card <facility> <number>", "state" or "quit"
#   bash stubs/run.sh test [xunit options]        builds everything and runs all tests
# It builds the pty shim (stubs/ptyshim.c), links /dev/ttyUSB7 (the program's side) to the lock
# stand-in's side of a socat pseudo-terminal pair, and runs inside a private mount namespace in
# which this machine's own /dev/ttyS* are covered by /dev/null, so nothing is written to a real
# serial port.
set -euo pipefail
mode=${1:-start}
shift || true
root=$(cd "$(dirname "$0")/.." && pwd)
out=$root/stubs/bin

if [ -z "${LOCK_NAMESPACE:-}" ]; then
    project=$root/src/DXApplication1/DXApplication1.csproj
    [ "$mode" = test ] && project=$root/tests/KeylessLock.Tests/KeylessLock.Tests.csproj
    dotnet build "$project" -nologo -v q
    [ "$mode" = start ] && dotnet build "$root/stubs/LockStandIn/LockStandIn.csproj" -nologo -v q
    mkdir -p "$out"
    gcc -shared -fPIC -o "$out/libptyshim.so" "$root/stubs/ptyshim.c" -ldl
    inner=(env LOCK_NAMESPACE=1 unshare -m --propagation private bash "$0" "$mode" "$@")
    if [ -z "${DISPLAY:-}" ]; then
        # A window manager gives the program an active form, as a desktop does.
        exec xvfb-run -a -s "-screen 0 1280x1024x24" env LOCK_WINDOW_MANAGER=1 "${inner[@]}"
    fi
    exec "${inner[@]}"
fi

for port in /dev/ttyS*; do
    [ -e "$port" ] && mount --bind /dev/null "$port"
done
tmp=$(mktemp -d)
if [ -n "${LOCK_WINDOW_MANAGER:-}" ]; then
    openbox >/dev/null 2>&1 &
    wm_pid=$!
    sleep 1
fi
socat pty,raw,echo=0,link=/dev/ttyUSB7 "pty,raw,echo=0,link=$tmp/lock" 2>/dev/null &
socat_pid=$!
trap 'kill $socat_pid ${wm_pid:-} 2>/dev/null; rm -f /dev/ttyUSB7; rm -rf "$tmp"' EXIT
for _ in $(seq 50); do [ -e "$tmp/lock" ] && [ -e /dev/ttyUSB7 ] && break; sleep 0.1; done
export LD_PRELOAD=$out/libptyshim.so

case "$mode" in
    start)
        exec 3<&0
        LD_PRELOAD= mono "$root/stubs/LockStandIn/bin/Debug/net48/LockStandIn.exe" "$tmp/lock" "$@" <&3 &
        lock_pid=$!
        mono "$root/src/DXApplication1/bin/Debug/net48/DXApplication1.exe" || true
        kill $lock_pid 2>/dev/null || true
        ;;
    test)
        tests=$root/tests/KeylessLock.Tests/bin/Debug/net48
        # Its own home, with the Desktop folder that Mono's file dialogs open in.
        export LOCK_PORT=$tmp/lock APP_PORT=/dev/ttyUSB7 XDG_CONFIG_HOME=$tmp/config HOME=$tmp/home
        mkdir -p "$HOME/Desktop"
        mono "$tests/xunit.console.exe" "$tests/KeylessLock.Tests.dll" -parallel none -noappdomain -xml "${TEST_RESULTS:-$root/tests/results.xml}" "$@"
        ;;
esac
