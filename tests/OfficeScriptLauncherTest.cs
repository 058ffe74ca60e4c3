/*
 * Tests OfficeScriptLauncher against stub versions of cmd, cscript and ospp.vbs, which are found
 * first because the stubs folder is put at the front of PATH. Each test runs with the current
 * directory set to a new temp folder. Installe copies the stub ospp.vbs and writes a keys file
 * that serves as its product store. Tests check which keys GetLicenceToDelete picks for a chosen
 * version, and whether RemoveProductKey deletes them from that file or rejects bad input.
 */
using ClearKeys.Libraries;
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.IO;

namespace ClearKeys.Tests
{
    /// <summary>
    /// Tests de OfficeScriptLauncher, avec les remplaçants de stubs/ pour cmd, cscript et ospp.vbs
    /// </summary>
    [TestFixture]
    public class OfficeScriptLauncherTest
    {
        private const string DossierOffice = "C:/Program Files/Microsoft Office/Office16";
        /// <summary>
        /// Goes between product blocks in the keys file, so the last block written by Installe has
        /// no trailing separator.
        /// </summary>
        private const string Separateur = "---------------------------------------\n";
        /// <summary>
        /// Each block has the same lines as ospp output: the licence name, a description giving the
        /// channel, and the last five characters of the key.
        /// </summary>
        private const string Office24Kms = "LICENSE NAME: Office 24, Office24ProPlus2024VL_KMS_Client_AE edition\nLICENSE DESCRIPTION: Office 24, VOLUME_KMSCLIENT channel\nLast 5 characters of installed product key: K24KM\n";
        private const string Office24Mak = "LICENSE NAME: Office 24, Office24ProPlus2024VL_MAK_AE edition\nLICENSE DESCRIPTION: Office 24, RETAIL(MAK) channel\nLast 5 characters of installed product key: K24MK\n";
        private const string Office21Retail = "LICENSE NAME: Office 21, Office21ProPlus2021R_Retail edition\nLICENSE DESCRIPTION: Office 21, RETAIL channel\nLast 5 characters of installed product key: K21RT\n";
        private const string Office21Kms = "LICENSE NAME: Office 21, Office21ProPlus2021VL_KMS_Client_AE edition\nLICENSE DESCRIPTION: Office 21, VOLUME_KMSCLIENT channel\nLast 5 characters of installed product key: K21KM\n";
        private const string Office19Retail = "LICENSE NAME: Office 19, Office19ProPlus2019R_Retail edition\nLICENSE DESCRIPTION: Office 19, RETAIL channel\nLast 5 characters of installed product key: K19RT\n";

        private string stubs;
        private string dossierInitial;
        private string dossierTemp;

        [TestFixtureSetUp]
        public void PrepareStubs()
        {
            // Resolved three levels above the test binaries. Because it is prepended to the
            // process PATH, the launcher's commands reach the stubs before any system tools.
            stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../stubs"));
            Environment.SetEnvironmentVariable("PATH", stubs + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
        }

        [SetUp]
        public void PrepareDossier()
        {
            dossierInitial = Environment.CurrentDirectory;
            // A random name gives every test an empty folder of its own.
            dossierTemp = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(dossierTemp, DossierOffice));
            Environment.CurrentDirectory = dossierTemp;
        }

        [TearDown]
        public void NettoieDossier()
        {
            // The current directory is restored first, because Windows cannot delete a folder that
            // is still in use as the current directory.
            Environment.CurrentDirectory = dossierInitial;
            Directory.Delete(dossierTemp, true);
        }

        /// <summary>
        /// Installe ospp.vbs dans le dossier d'Office, avec les produits donnés dans son magasin
        /// </summary>
        private void Installe(params string[] produits)
        {
            File.Copy(Path.Combine(stubs, "ospp.vbs"), DossierOffice + "/ospp.vbs");
            // With no products the file is empty, which is the case the null check below relies
            // on.
            File.WriteAllText(DossierOffice + "/keys", string.Join(Separateur, produits));
        }

        [Test]
        public void NettoyageGardeLaLicenceDeLaVersionChoisie()
        {
            Installe(Office21Retail, Office19Retail, Office24Kms);
            var OSL = new OfficeScriptLauncher();
            foreach (var l in OSL.GetLicenceToDelete(21))
            {
                Assert.IsTrue(OSL.RemoveProductKey(l));
            }
            // Only the 21 block remains, and the rewritten store ends with a separator.
            Assert.AreEqual(Office21Retail + Separateur, File.ReadAllText(DossierOffice + "/keys"));
        }

        [Test]
        public void LicenceGardeeSelonVersionEtCanal()
        {
            Installe(Office24Kms, Office24Mak, Office21Retail, Office21Kms);
            var OSL = new OfficeScriptLauncher();
            // Keys come back lowercased. For 24, both the KMS and MAK keys of 24 are kept. For 21,
            // only the retail key of 21 is kept, so its KMS key is removed along with all 24 keys.
            CollectionAssert.AreEqual(new[] { "k21rt", "k21km" }, OSL.GetLicenceToDelete(24));
            CollectionAssert.AreEqual(new[] { "k24km", "k24mk", "k21km" }, OSL.GetLicenceToDelete(21));
        }

        [Test]
        public void ProduitsNonOfficeOuIncompletsIgnores()
        {
            // Each block fails in one way: a non-Office product, no name, a name without a
            // version, no description, or no key line. The result is an empty list rather than
            // null.
            Installe(
                "LICENSE NAME: Windows(R), Professional edition\nLICENSE DESCRIPTION: Windows(R) Operating System, RETAIL channel\nLast 5 characters of installed product key: WINPR\n",
                "LICENSE DESCRIPTION: Office 19, RETAIL channel\nLast 5 characters of installed product key: SSNOM\n",
                "LICENSE NAME: Office19ProPlus2019R_Retail\nLast 5 characters of installed product key: SSVIR\n",
                "LICENSE NAME: Office 19, Office19ProPlus2019R_Retail edition\nLast 5 characters of installed product key: SSDES\n",
                "LICENSE NAME: Office 19, Office19ProPlus2019R_Retail edition\nLICENSE DESCRIPTION: Office 19, RETAIL channel\n");
            CollectionAssert.IsEmpty(new OfficeScriptLauncher().GetLicenceToDelete(21));
        }

        [Test]
        public void GetLicenceToDeleteSansOfficeOuSansCle()
        {
            // Before Installe there is no ospp.vbs, and the exception type is the launcher's own
            // one from ClearKeys.Libraries.
            Assert.Throws<ClearKeys.Libraries.DirectoryNotFoundException>(() => new OfficeScriptLauncher().GetLicenceToDelete(21));
            Installe();
            Assert.IsNull(new OfficeScriptLauncher().GetLicenceToDelete(21));
        }

        [Test]
        public void RemoveProductKeyRefuseCleInvalideOuAbsente()
        {
            Installe(Office21Retail);
            var OSL = new OfficeScriptLauncher();
            var commandes = new List<string>();
            // Records every command the launcher runs, so the test can show that the key with "&"
            // is refused before any cscript call.
            OSL.AjouteDelegate((commande, resultat) => commandes.Add(commande));
            Assert.IsFalse(OSL.RemoveProductKey("k21rt&"));
            Assert.IsFalse(commandes.Exists(c => c.StartsWith("cscript")));
            // An unknown key returns false and leaves the store unchanged.
            Assert.IsFalse(OSL.RemoveProductKey("zzzzz"));
            Assert.AreEqual(Office21Retail, File.ReadAllText(DossierOffice + "/keys"));
        }
    }
}
