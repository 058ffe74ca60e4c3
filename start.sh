#!/bin/sh
# Lance ClearKeys sous Mono, avec les remplaçants de stubs/ pour cmd, cscript et ospp.vbs.
# Le dossier d'Office que cherche le programme est créé ici au besoin ; le magasin « keys » y reste.
cd "$(dirname "$0")"
office="C:/Program Files/Microsoft Office/Office16"
mkdir -p "$office" && cp stubs/ospp.vbs "$office/"
PATH="$PWD/stubs:$PATH" exec mono bin/Debug/ClearKeys.exe
