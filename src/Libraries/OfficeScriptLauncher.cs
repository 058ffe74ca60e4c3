/*
 * Finds the Office licensing script ospp.vbs on disk, runs it through the inherited command
 * launcher, and turns its text output into one key/value dictionary per product.
 * GetLicenceToDelete runs /dstatus and returns the last five characters of each Office key that
 * should go, sparing only a channel key of the chosen version. RemoveProductKey then passes each
 * of those values to /unpkey. The Office folder is looked up once and cached, so later commands on
 * the same instance reuse it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace ClearKeys.Libraries
{
    enum OfficeProject
    {
        None,
        Office,
        Project,
        Visio
    }
    internal class OfficeScriptLauncher : ScriptLauncher
    {
       
        /// <summary>
        /// Cached result of GetOfficeDirectory; null until the first successful lookup.
        /// </summary>
        private string officeDirectory;

        /// <summary>
        /// récupère les licences à effacer
        /// </summary>
        /// <returns></returns>
        public List<string> GetLicenceToDelete(int version)
        {

            DelegateLogAction?.Invoke("Récupération des licences à effacer pour la version " + version, "");
            // retour du résultat
            List<string> ret = new List<string>();
           

            // Every command goes through GetOfficeDirectory, which throws
            // DirectoryNotFoundException when no Office folder is found.
            var result = this.LaunchCommandeOffice("dstatus");
            // Returns null rather than an empty list when no key is installed; the caller reads
            // null as nothing to delete.
            if (result.IndexOf("<No installed product keys detected>") >= 0)
            {
                DelegateLogAction?.Invoke("Aucun produit installé", "");
                return null;
            }
            
            // The parser lowercases keys and values, which is why every comparison below uses
            // lowercase text.
            var results = AnalyseOsppResultMultiple(result);
            int i = 0;
            foreach(var r in results)
            {
                // 1-based counter used only in log messages; it still advances for skipped blocks.
                i++;
                // vérifier s'il existe la valeur license name
                if (!r.ContainsKey("license name"))
                {
                    DelegateLogAction?.Invoke("Pas de license name pour le produit " + i, "");
                    continue;
                } 

                var licenseName = r["license name"];
                // The product name is the text before the first comma, so a license name of
                // "office 21, xyz" gives "office 21".
                int pos = licenseName.IndexOf(",");
                if (pos == -1) 
                { 
                    DelegateLogAction?.Invoke("License name inconnu pour le produit " + i, "");
                    continue;
                }
                var nomProduit = licenseName.Substring(0, pos).Trim();
                
                // vérifier que c'est un produit office, 
                if (!(nomProduit.StartsWith("office")))
                {
                    DelegateLogAction?.Invoke("Le produit " + i +" n'est pas un produit office, on passe", "");
                    continue;    
                }

                // The description decides whether the key is kept, and the five characters are
                // what /unpkey receives.
                if (!(r.ContainsKey("license description") && r.ContainsKey("last 5 characters of installed product key")))
                {
                    DelegateLogAction?.Invoke("Pas de license description ou license key pour le produit " + i, "");
                    continue;
                }

                var license_description = r["license description"];
                bool keptChannel = false;
               // For "office 24" the description must hold "channel" plus "kmsclient" or
               // "retail(mak)"; for any other name it needs "retail" and "channel". These are
               // substring tests, so "retail(mak)" also passes the plain "retail" test.
               if (nomProduit == "office 24")
                {
                    keptChannel = (license_description.IndexOf("kmsclient") >= 0 && license_description.IndexOf("channel") >= 0);
                    if (!keptChannel)
                    {
                        keptChannel = (license_description.IndexOf("retail(mak)") >= 0 && license_description.IndexOf("channel") >= 0);
                    }
                } else
                {
                    keptChannel = (license_description.IndexOf("retail") >= 0 && license_description.IndexOf("channel") >= 0);
                }

                // A key is spared only if it is a kept channel and its name equals "office " plus
                // the version; with version 21, a retail channel key of "office 24" is still
                // removed.
                if (keptChannel && nomProduit == "office " + version)
                {
                    DelegateLogAction?.Invoke("On n'efface pas la clé du produit " + i, "");
                }
                else
                {
                    DelegateLogAction?.Invoke("On efface la clé du produit " + i, "");
                    var key5digits = r["last 5 characters of installed product key"].Trim();
                    ret.Add(key5digits);
                }
            }
            return ret;

        }

        /// <summary>
        /// Désinstall la clé du produit
        /// </summary>
        /// <param name="key5Digits">5 digits de la clé, comme récupéré dans OfficeStatus</param>
        /// <returns>true si tout s'est bien passé, false en erreur</returns>
        public bool RemoveProductKey(string key5Digits)
        {
            DelegateLogAction?.Invoke("Retrait de la clé " + key5Digits, "");
            // Only letters and digits can reach the command line built in LaunchCommandeOffice;
            // null or empty input returns false without running anything.
            if (key5Digits == null || !Regex.IsMatch(key5Digits, "^[A-Za-z0-9]+$"))
            {
                DelegateLogAction?.Invoke("Clé invalide (" + key5Digits + ")", "");
                return false;
            }
            var result = LaunchCommandeOffice("unpkey:" + key5Digits);
            // Success is recognised only by this marker in the output; the not-found case is
            // logged, and any other output also yields false.
            if (result.IndexOf("<Product key uninstall successful>") >= 0)
            {
                return true;
            } 
            else
            {
                if (result.IndexOf("<Product key not found>") >= 0)
                {
                    DelegateLogAction?.Invoke("Product key not found (" + key5Digits + ")", "");
                    return false;
                }
            }

            return false;
        }

        #region internal functions

        /// <summary>
        /// Récupère le directory du dernier office installé sur le systeme
        /// </summary>
        /// <returns></returns>
        /// <exception cref="DirectoryNotFoundException">Si pas de version d'Office installée</exception>
        private string GetOfficeDirectory()
        {
            if (this.officeDirectory != null)
            {
                return this.officeDirectory;
            }

            var standardDirectories = new string[]{
                "C:/Program Files (x86)/Microsoft Office/",
                "C:/Program Files/Microsoft Office/",
                "D:/Program Files (x86)/Microsoft Office/",
                "D:/Program Files/Microsoft Office/"
            };

            var clickToRunDirectories = new string[] {
                "C:/Program Files (x86)/Microsoft Office/root/",
                "C:/Program Files/Microsoft Office/root/",
                "D:/Program Files (x86)/Microsoft Office/root/",
                "D:/Program Files/Microsoft Office/root/"
            };

            var versions = new string[]
            {
                "Office16",
                "Office15", // office 2013
                "Office14"  // office 2010
                
            };

            // Versions form the outer loop, so a newer folder wins over any drive or layout. For
            // example, if Office15 exists in the C: standard folder and Office16 in the D: root
            // folder, the D: Office16 folder is returned.
            for (int v = 0; v < versions.Length; v++)
            {
                for (int i = 0; i < standardDirectories.Length; i++)
                {
                    var dir = standardDirectories[i] + versions[v];
                    // A folder counts only if it contains ospp.vbs, the script every command runs.
                    if (File.Exists(dir + "/ospp.vbs"))
                    {
                        this.officeDirectory = dir;
                        return dir;
                    }
                }
                for (int i = 0; i < clickToRunDirectories.Length; i++)
                {
                    var dir = clickToRunDirectories[i] + versions[v];
                    if (File.Exists(dir + "/ospp.vbs"))
                    {
                        this.officeDirectory = dir;
                        return dir;
                    }
                }
            }

            // Reached only when none of the 24 candidate paths holds ospp.vbs.
            throw new DirectoryNotFoundException("Aucune version d'Office installée");
        }

      

        /// <summary>
        /// Prend la sortie d'un ospp.vbs /dstatus et retourne un tableau avec les informations structurées
        /// </summary>
        /// <param name="result">le résultat</param>
        /// <returns>informations structurées</returns>
        private List<Dictionary<string, string>> AnalyseOsppResultMultiple(string result)
        {
            // Lines starting with five dashes separate product blocks; any other line is split at
            // its first colon into a trimmed, lowercased key and value.
            var tabstring = result.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            var ret = new List<Dictionary<string, string>>();
            var mycur = new Dictionary<string, string>();
            foreach (var ts in tabstring)
            {
                if (ts.StartsWith("-----"))
                {
                    // Leading or repeated separators add no empty dictionaries, because a block is
                    // closed only when it has entries.
                    if (mycur.Count > 0)
                    {
                        ret.Add(mycur);
                        mycur = new Dictionary<string, string>();
                    }
                }
                else
                {
                    var pos = ts.IndexOf(":");
                    if (pos >= 0)
                    {
                        var clef = ts.Substring(0, pos).ToLower().Trim();
                        // When a key repeats within a block, its first value is kept.
                        if (!mycur.ContainsKey(clef))
                        {
                            mycur.Add(clef, ts.Substring(pos+1).ToLower().Trim());
                        }
                    }
                }
            }
            // Adds the final block, which has no separator after it.
            if (mycur.Count > 0)
            {
                ret.Add(mycur);
            }
            return ret;

        }



        /// <summary>
        /// Lance la commande OSPP pour Office
        /// </summary>
        /// <param name="parametre">paramètre (ne pas mettre le slash au début, il est déjà là)</param>
        /// <returns>la sortie complete</returns>
        private string LaunchCommandeOffice(string parametre)
        {
            string officeDir = this.GetOfficeDirectory();
            // Builds, for example, cscript "<folder>/ospp.vbs" /dstatus; the slash is added here,
            // so callers pass the bare option.
            return LaunchCommande("cscript \"" + officeDir + "/ospp.vbs\" /" + parametre);
        }
        #endregion
    }
}
