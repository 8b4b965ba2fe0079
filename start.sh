#!/bin/bash
# Starts ToDo under Mono with the stand-ins of stubs/ (see README); arguments are passed on.
# entries.txt, settings.txt and speaker.raw are kept in the working folder.
here=$(cd "$(dirname "$0")" && pwd)
export MONO_REGISTRY_PATH="$here/stubs/registry"
export ALSA_CONFIG_PATH="/usr/share/alsa/alsa.conf:$here/stubs/asound.conf"
if [ "$1" = test ]; then shift; exec dotnet test "$here/tests" "$@"; fi
exe="$here/src/bin/Debug/net48/sTermSchedule.exe"
[ -f "$exe" ] || dotnet build "$here/src" -v q >&2 || exit 1
exec mono "$exe" "$@"
