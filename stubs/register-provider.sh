#!/usr/bin/env bash
# Stand-in for what Windows keeps in its registry about its installed crypto providers: registers the software
# provider "Microsoft Enhanced Cryptographic Provider v1.0" (type 1) in the Mono registry folder given
# (MONO_REGISTRY_PATH). Mono keeps key names in lower case, so the provider's name also stands in its "Name"
# value; what Windows reads from the provider itself (its implementation type, CRYPT_IMPL_SOFTWARE, and its
# version) stands in "ImpType" and "Version".
# Usage: stubs/register-provider.sh REGISTRY_FOLDER
set -euo pipefail
dir="$1/LocalMachine/software/microsoft/cryptography/defaults/provider/microsoft enhanced cryptographic provider v1.0"
mkdir -p "$dir"
cat > "$dir/values.xml" <<'XML'
<values>
<value name="Name" type="string">Microsoft Enhanced Cryptographic Provider v1.0</value>
<value name="Type" type="int">1</value>
<value name="Image Path" type="string">rsaenh.dll</value>
<value name="ImpType" type="int">2</value>
<value name="Version" type="int">512</value>
</values>
XML
