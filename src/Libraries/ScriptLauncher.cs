using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace ClearKeys
{
    /// <summary>
    /// delegue de log pour avoir un retour sur les commandes lancées
    /// </summary>
    /// <param name="commande">commande lancée</param>
    /// <param name="resultat">le résultat, optionnel</param>
    public delegate void delegateLogAction(string commande, string resultat = "");
}

namespace ClearKeys.Libraries
{
    /// <summary>
    /// Base class that runs a command through cmd and passes the command and its output to the log
    /// delegates.
    /// </summary>
    internal class ScriptLauncher
    {
        #region constantes
        public const int LICENCE_CHANGE = 1;
        public const int LICENCE_INVALIDE = -1;
        public const int LICENCE_SKU_INVALIDE = -2;
        public const int LICENCE_SKU_ADMINISTRATOR_PRIVILEGE = -3;
        public const int LICENCE_UNKNOWN_ERROR = -99;

        public const int ACTIVATION_DIRECT_OK = 1;
        public const int ACTIVATION_DIRECT_NO_KEY = -1;
        public const int ACTIVATION_DIRECT_LIMIT_EXCEEDED = -2;
        public const int ACTIVATION_DIRECT_BLOCKED_KEY = -3;
        public const int ACTIVATION_DIRECT_UNKNOWN_ERROR = -99;
        #endregion

        protected delegateLogAction DelegateLogAction;
        protected readonly List<string> errors;

        /// <summary>
        /// Constructeur
        /// </summary>
        public ScriptLauncher()
        {
            this.errors = new List<string>();
        }

        /// <summary>
        /// Ajoute un delegué sur la classe
        /// </summary>
        /// <param name="d">un delegué</param>
        public void AjouteDelegate(delegateLogAction d)
        {
            // The first delegate is wrapped, later ones are combined, so every added delegate
            // receives each log call.
            if (this.DelegateLogAction == null)
            {
                this.DelegateLogAction = new delegateLogAction(d.Invoke);
            }
            else
            {
                this.DelegateLogAction += d;
            }
        }

        /// <summary>
        /// Retourne les derniers messages d'erreur
        /// </summary>
        /// <param name="vide">indique si on doit vider le stock d'erreurs après avoir retourné les messages</param>
        /// <returns>Le message d'erreur, avec un retour à  la ligne si plus d'un message</returns>
        public string GetErrors(bool vide = false)
        {
            // Each message ends with "\n", the last one included. Returns "" when there are no
            // errors.
            string message = "";
            foreach (var e in this.errors)
            {
                message += e + "\n";
            }
            if (vide)
            {
                this.errors.Clear();
            }
            return message;
        }

        protected string LaunchCommande(string commande)
        {
            // Any exception while starting or reading the process returns null, and nothing is
            // logged.
            try
            {
                // Output is decoded as code page 850 whatever the console uses. Only stdout is
                // redirected, so stderr text is not in the result.
                ProcessStartInfo ProcessInfo = new ProcessStartInfo
                {
                    FileName = "cmd",
                    Arguments = "/c " + commande,
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                    StandardOutputEncoding = System.Text.Encoding.GetEncoding(850),
                };

                Process Process = new Process
                {
                    StartInfo = ProcessInfo
                };

                Process.Start();

                // Blocks until the process closes its output.
                string result = Process.StandardOutput.ReadToEnd();
                DelegateLogAction?.Invoke(commande, result);
                return result;
            }
            catch (Exception )
            {
                
            }
            return null;
        }
    }
}
