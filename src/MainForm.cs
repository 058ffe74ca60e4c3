/*
 * Main window where the user picks an Office version, after which the installed Office keys that
 * don't match it are removed. The constructor swaps the designer's English texts for French ones,
 * hides the log box and resizes the form. On click, the version number goes to a new
 * OfficeScriptLauncher, and each value in its GetLicenceToDelete list is passed to
 * RemoveProductKey. Meanwhile, Log writes every command and its output to the log box through
 * UpdateRtb.
 */
using ClearKeys;
using ClearKeys.Libraries;
using System;
using System.Security.Principal;
using System.Windows.Forms;



namespace ClearKeys
{   
    public partial class MainForm : Form
    {
        private delegateLogAction DelegateLogAction;
        public MainForm()
        {
            InitializeComponent();

            rtb_log.Visible = false;
            this.Height = 275;

            lChoixVersion.Text = "Choisissez la version que vous souhaitez installer :";
            rb_off24.Text = "Office 2024, Project 2024 ou Visio 2024";
            rb_off21.Text = "Office 2021, Project 2021 ou Visio 2021";
            rb_off19.Text = "Office 2019, Project 2019 ou Visio 2019";
            btn_nettoyer.Text = "Nettoyez Office";
            lNotice.Text = "Cette action ne désinstalle pas Office. Elle efface uniquement certaines données de licence en cache afin de faciliter l’installation de votre nouvelle version. Pour supprimer complètement Office, veuillez d’abord le désinstaller depuis Ajout suppression de programmes dans Windows.";
            this.Height = 285;


            this.AjouteDelegate(new delegateLogAction(Log));
        }

        private void btn_nettoyer_Click(object sender, EventArgs e)
        {
            int version = 0;

            // Clears output from an earlier run before new commands are logged.
            rtb_log.Text = "";
            // If no button is checked, version stays 0 and nothing runs; 24 matches the "office
            // 24" product name.
            if (rb_off24.Checked)
            {
                version = 24;
            }
            else if (rb_off21.Checked)
            {
                version = 21;
            }
            else if (rb_off19.Checked)
            {
                version = 19;
            }

            if (version > 0)
            {
                OfficeScriptLauncher OSL = new OfficeScriptLauncher();
                OSL.AjouteDelegate(new delegateLogAction(Log));
                // Null means no key is installed; an empty list still shows the success message.
                var licenceToDelete = OSL.GetLicenceToDelete(version);
                if (licenceToDelete != null) 
                {
                    foreach(var l in licenceToDelete)
                    {
                        // Return values are ignored, so a failed removal still ends with the
                        // success message.
                        OSL.RemoveProductKey(l);
                    }
                    MessageBox.Show("Fait ! veuillez re-tenter votre installation ou activation", "Fait", MessageBoxButtons.OK, MessageBoxIcon.Information);
                } 
                else
                {
                    MessageBox.Show(this, "Aucune licence à effacer", "Erreur", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Ajoute un delegué sur l'interface graphique
        /// </summary>
        /// <param name="d">un delegué</param>
        public void AjouteDelegate(delegateLogAction d)
        {
            // The first delegate is wrapped in a new instance, and later ones are combined so each
            // is invoked in turn.
            if (this.DelegateLogAction == null)
            {
                this.DelegateLogAction = new delegateLogAction(d.Invoke);
            }
            else
            {
                this.DelegateLogAction += d;
            }
        }

        private void UpdateRtb(string value)
        {
            // Calls from another thread are forwarded to the control's UI thread.
            if (rtb_log.InvokeRequired)
            {
                rtb_log.Invoke(new Action<string>(UpdateRtb), value);
            }
            else
            {
                rtb_log.Text += value;
            }
        }
        private void Log(string commande, string texte)
        {
            // Each entry is "> command" and a blank line, followed by the output and another blank
            // line when the output isn't empty.
            this.UpdateRtb("> " + commande + "\n\n" + ((texte != "") ? texte + "\n\n" : ""));
        }
    }
}
