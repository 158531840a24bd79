#!/usr/bin/env bash
# ./build.sh test   installs what a new machine lacks, builds everything and runs every test.
# ./build.sh start  the same build, then the stand-in search web and the program (under Xvfb
#                   when no DISPLAY is set).
# ./build.sh csharp the same build and stand-in, then C# from standard input with the libraries.
set -euo pipefail
cd "$(dirname "$0")"
need=""
for p in mono-devel mono-csharp-shell libmono-system-windows-forms4.0-cil xvfb xauth chromium chromium-driver; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
dotnet build Security.slnx -nologo -v q -clp:ErrorsOnly

port=${SEARCH_WEB_PORT:-8765}
mono stubs/SearchWeb/bin/Debug/net48/SearchWeb.exe "$port" &
web=$!
trap 'kill $web 2>/dev/null' EXIT
export GOOGLE_URL=http://127.0.0.1:$port/google BING_URL=http://127.0.0.1:$port/bing SEARCH_WEB=http://127.0.0.1:$port
xvfb() { if [ -n "${DISPLAY:-}" ]; then "$@"; else xvfb-run -a -s "-screen 0 1280x800x24" "$@"; fi; }

case "${1:-test}" in
  test)
    runner=${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
    xvfb mono "$runner" tests/bin/Debug/net48/Tests.dll | tee /tmp/security-tests.log
    summary=$(grep -E 'Total: [0-9]+' /tmp/security-tests.log | tail -1)
    total=$(sed -E 's/.*Total: ([0-9]+).*/\1/' <<<"$summary")
    failed=$(( $(sed -E 's/.*Errors: ([0-9]+).*/\1/' <<<"$summary") + $(sed -E 's/.*Failed: ([0-9]+).*/\1/' <<<"$summary") ))
    echo "$((total - failed)) passed, $failed failed"
    [ "$failed" -eq 0 ] && [ "$total" -gt 0 ]
    ;;
  csharp)
    bin=$PWD/tests/bin/Debug/net48
    csharp $(for d in Driver Stubs FirebaseClientCore Newtonsoft.Json Selenium.WebDriver HtmlAgilityPack; do printf -- '-r:%s/%s.dll ' "$bin" "$d"; done)
    ;;
  start)
    cd AllInOneEmail/bin/Debug/net48 && xvfb mono AllInOneEmail.exe
    ;;
esac
