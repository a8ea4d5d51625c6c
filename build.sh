#!/usr/bin/env bash
# Builds the map excerpt tool and its stand-ins, then runs the tests or the program.
#   bash build.sh test    installs what is needed, builds everything and runs the tests under Xvfb
#   bash build.sh start   installs what is needed, builds and starts the program (under Xvfb where
#                         no display is set)
set -euo pipefail
cd "$(dirname "$0")"

# Mono runs the program; Xvfb gives it a display; DejaVu is the PDF font; CUPS with a CUPS-PDF
# queue named PDF stands in for a printer, its pages landing in ~/PDF.
install() {
    if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v xauth >/dev/null || ! command -v cupsd >/dev/null \
        || [ ! -e /usr/lib/cups/backend/cups-pdf ] || [ ! -e /usr/share/fonts/truetype/dejavu/DejaVuSans.ttf ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb xauth fonts-dejavu-core cups printer-driver-cups-pdf >/dev/null
    fi
    pgrep -x cupsd >/dev/null || cupsd
    for _ in $(seq 40); do lpstat -r >/dev/null 2>&1 && break; sleep 0.25; done
    lpstat -p PDF >/dev/null 2>&1 || { lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF; }
}

build() {
    dotnet build FMIT.sln -c Release -nologo -v q
}

case "${1:-}" in
    test)
        install
        build
        runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
        xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/FMIT.Tests/bin/Release/net48/FMIT.Tests.dll
        ;;
    start)
        install
        build
        cd src/bin/Release/net48
        if [ -n "${DISPLAY:-}" ]; then mono F-MIT.exe; else xvfb-run -a -s "-screen 0 1280x1024x24" mono F-MIT.exe; fi
        ;;
    *)
        echo "usage: bash build.sh test|start" >&2
        exit 2
        ;;
esac
