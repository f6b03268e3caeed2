#!/usr/bin/env bash
# ./run.sh test   installs what is needed, builds, and runs the tests
# ./run.sh start  builds and starts DRALAVO (extra arguments go to the web stand-in, e.g. --data stubs/web-update)
set -e
cd "$(dirname "$0")"
what=$1; shift || true
need="gcc mono-devel libmono-system-windows-forms4.0-cil ca-certificates-mono xvfb xauth ffmpeg imagemagick openssl"
if ! dpkg -s $need >/dev/null 2>&1; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
export MONO_IOMAP=all
port=${DRALAVO_WEB_PORT:-8181}
if [ "$what" = test ]; then
  # The tests swap the stand-in's pages through this folder.
  export DRALAVO_WEB_DATA=$(mktemp -d)
  set -- --data "$DRALAVO_WEB_DATA" "$@"
fi
dotnet build tests/DRALAVO.Tests -nologo -v q -clp:ErrorsOnly
gcc -shared -fPIC -O2 -o src/bin/magick-deepbind.so stubs/magick-deepbind.c -ldl
export LD_PRELOAD=$PWD/src/bin/magick-deepbind.so
python3 stubs/webstandin.py --port $port "$@" &
web=$!
trap 'kill $web 2>/dev/null' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$port) 2>/dev/null; do kill -0 $web; sleep 0.5; done
export http_proxy=http://127.0.0.1:$port https_proxy=http://127.0.0.1:$port
display() { if [ -n "$DISPLAY" ]; then "$@"; else xvfb-run -a -s "-screen 0 1280x800x24" "$@"; fi; }
if [ "$what" = test ]; then
  cd tests/DRALAVO.Tests/bin/Debug/net48
  display mono xunit.console.exe DRALAVO.Tests.dll -noshadow -noappdomain | tee /tmp/dralavo-tests.log
  sed -n 's/.*Total: \([0-9]*\), Errors: \([0-9]*\), Failed: \([0-9]*\), Skipped: \([0-9]*\).*/\1 \2 \3 \4/p' /tmp/dralavo-tests.log | tail -1 | {
    read total errors failed skipped
    echo "$((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
    [ "$total" -gt 0 ] && [ $((errors + failed)) -eq 0 ]
  }
else
  # Agreeing to the EULA and an updater download restart the program: wait for that one too.
  display sh -c 'mono "$0"; while pgrep -f "^[^ ]*mono $0" >/dev/null; do sleep 1; done' "$PWD/src/bin/Debug/net48/DRALAVO.exe"
fi
