#!/usr/bin/env bash
# Builds the launcher and its tests, then runs the tests under Mono on a virtual display (Xvfb), with the
# SMTP stand-in on this machine and a home folder of their own.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/CoHFEW.Tests.csproj -c Release -nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
work=$(mktemp -d)
export HOME="$work/home" MONO_IOMAP=all SMTP_HOST=localhost SMTP_PORT=2587 MAIL_FOLDER="$work/mail"
mkdir -p "$HOME"
/usr/bin/python3 stubs/smtp_server.py "$SMTP_PORT" "$MAIL_FOLDER" &
smtp=$!
trap 'kill $smtp' EXIT
until (exec 3<>/dev/tcp/127.0.0.1/$SMTP_PORT) 2>/dev/null; do kill -0 $smtp; sleep 0.2; done
cd tests/bin/Release/net48
xvfb-run -a mono "$runner" CoHFEW.Tests.dll -noshadow -noappdomain -verbose
