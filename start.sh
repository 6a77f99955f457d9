#!/usr/bin/env bash
# Builds the program and runs it with the PKI services stand-in. What a run leaves stays in .run/ for the next:
# the stand-in's state, the log (APPDATA), keys and certificate stores (XDG_CONFIG_HOME) and the registry
# (MONO_REGISTRY_PATH), laid on the first run as an installation leaves it.
set -euo pipefail
cd "$(dirname "$0")"
port="${PKI_PORT:-8088}"
run="$PWD/.run"
dotnet build Security.sln -nologo -v q
mkdir -p "$run/config" "$run/appdata/Tallaro/Cliente PKI"
app="$run/registry/LocalMachine/software/elmerio/tallaro pki client"
if [ ! -d "$app" ]; then
  stubs/register-provider.sh "$run/registry"
  mkdir -p "$app/logger"
  printf '<values>\n<value name="default_level" type="string">debug</value>\n<value name="default_file" type="string">%%APPDATA%%\\Tallaro\\Cliente PKI\\app.log</value>\n</values>\n' > "$app/logger/values.xml"
fi
printf '<values>\n<value name="Service Endpoint" type="string">http://127.0.0.1:%s/pki/PKIServices?wsdl</value>\n</values>\n' "$port" > "$app/values.xml"

coproc pki { exec dotnet stubs/PKIServices/bin/Debug/net10.0/PKIServices.dll "$port" "$run/pki"; }
trap 'kill "$pki_PID" 2>/dev/null || true' EXIT
read -r started <&"${pki[0]}" && echo "$started"

export MONO_IOMAP=all MONO_REGISTRY_PATH="$run/registry" XDG_CONFIG_HOME="$run/config" APPDATA="$run/appdata"
if [ -n "${DISPLAY:-}" ]; then
  mono EvroLor/src/bin/Debug/net48/EvroLor.exe
else
  xvfb-run -a mono EvroLor/src/bin/Debug/net48/EvroLor.exe
fi
