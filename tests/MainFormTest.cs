using NUnit.Framework;
using System.Windows.Forms;

namespace ClearKeys.Tests
{
    [TestFixture]
    public class MainFormTest
    {
        /// <summary>
        /// La fenêtre principale, créée comme dans Program.Main, charge ses ressources et s'affiche en français
        /// </summary>
        [Test]
        public void FenetrePrincipaleEnFrancais()
        {
            using (var form = new MainForm())
            {
                // Controls[...] finds only direct children by name, so these controls must sit
                // directly on the form rather than inside a panel or group box.
                Assert.AreEqual("Choisissez la version que vous souhaitez installer :", form.Controls["lChoixVersion"].Text);
                Assert.AreEqual("Office 2024, Project 2024 ou Visio 2024", form.Controls["rb_off24"].Text);
                Assert.IsTrue(((RadioButton)form.Controls["rb_off24"]).Checked);
                Assert.AreEqual("Nettoyez Office", form.Controls["btn_nettoyer"].Text);
            }
        }
    }
}
