#!/usr/bin/env bash
# Makes this repository's install/ folder the phone system's install folder on this machine:
# writes the registry value HKLM\SOFTWARE\BRIVOLIA\PhoneSystem\AppPath (and its Wow6432Node twin,
# which 64-bit processes read) into Mono's file-based machine registry, and creates the Data/
# folders the programs write to.
set -euo pipefail
here="$(cd "$(dirname "${BASH_SOURCE[0]}")" && pwd)"
reg=/etc/mono/registry/LocalMachine/software
for key in "$reg/brivolia/phonesystem" "$reg/wow6432node/brivolia/phonesystem"; do
  mkdir -p "$key"
  cat > "$key/values.xml" <<XML
<values>
<value name="AppPath" type="string">$here/</value>
<value name="Version" type="string">9.0.1.100</value>
<value name="Build" type="string">100</value>
</values>
XML
done
for d in Data Data/Logs Data/Logs/CallHistory Data/Ivr Data/Ivr/Voicemail Data/Ivr/Voicemail/Extensions Data/Ivr/Prompts Data/Backups Data/DBUpdate Data/Templates Data/Http Data/Http/functions Data/Http/Interface/provisioning; do
  mkdir -p "$here/$d"
done
# The programs write the folder both as Bin and as bin (one folder on Windows).
ln -sfn Bin "$here/bin"
# The service-pack updater (017) and the libraries it needs, where the console (034) takes them from.
for f in PhoneSystemUpdater.exe PhoneSystemUpdater.exe.config LoggerNet.dll ICSharpCode.SharpZipLib.dll; do
  ln -sf "../../017_PhoneSystemUpdater/bin/Debug/net48/$f" "$here/Bin/$f"
done
echo "AppPath = $here/"
