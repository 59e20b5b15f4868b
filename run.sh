#!/usr/bin/env bash
# Installs what the project needs from Debian, builds the solution, then:
#   ./run.sh test      runs the tests
set -euo pipefail
cd "$(dirname "$0")"

packages="mono-complete libmono-system-web-mvc3.0-cil"
if ! dpkg -s $packages >/dev/null 2>&1; then
    apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $packages
fi

case "${1:-}" in
    test) dotnet test TelvoTec.DocumentManagement.slnx ;;
    *) echo "usage: $0 test" >&2; exit 2 ;;
esac
