#!/bin/sh
# Remplaçant, en script shell, de ospp.vbs d'Office (Office Software Protection Platform),
# pour les commandes /dstatus et /unpkey:XXXXX.
# Les produits installés sont dans le fichier « keys » à côté de ce script : un bloc par produit,
# avec les lignes que montre /dstatus, les blocs séparés par la ligne de 39 tirets.
cd "$(dirname "$0")" && touch keys
awk -v commande="$1" '
function bloc()
{
    if (b == "") return
    if (commande == "/unpkey:" tolower(cle)) retire = 1
    else garde = garde b sep "\n"
    b = ""; cle = ""
}
BEGIN { sep = "---------------------------------------"; commande = tolower(commande) }
NF == 0 { next }
$0 == sep { bloc(); next }
/^Last 5 characters of installed product key:/ { cle = $NF }
{ b = b $0 "\n" }
END {
    bloc()
    if (commande == "/dstatus")
    {
        print "---Processing--------------------------"
        print sep
        printf "%s", (garde == "" ? "<No installed product keys detected>\n" : garde)
        print "---Exiting-----------------------------"
    }
    else if (retire)
    {
        printf "%s", garde > "keys"
        print "<Product key uninstall successful>"
    }
    else if (commande ~ /^\/unpkey:/) print "<Product key not found>"
}' keys
