using System;

namespace ClearKeys.Libraries
{
    /// <summary>
    /// Values are fixed integers, so a stored or compared number keeps its meaning; 0 (unknow) is
    /// also the default value of the enum.
    /// </summary>
    public enum LicenceStatus : int
    {
        unknow = 0,
        notification = 1,
        grace = 2,
        licensed = 3,
        no_key = 4,
    }

    /// <summary>
    /// Type pour structurer l'information d'un produit licencié sur la machine
    /// </summary>
    public struct OfficeStatus
    {
        /// <summary>
        /// Status de la license sur le produit
        /// </summary>
        public LicenceStatus Licence { get; }
        /// <summary>
        /// Nom du produit
        /// </summary>
        public string ProductName { get; }
        /// <summary>
        /// Le nom de license
        /// </summary>
        public string LicenseName { get; }
        /// <summary>
        /// Est-ce que le produit est de type PRo Plus
        /// </summary>
        public bool ProPlus { get; }
        /// <summary>
        /// Est-ce que le produit a été licencié en mode RETAIL
        /// </summary>
        public bool RetailChannel { get; }
        /// <summary>
        /// La clé d'activation du produit (5 digits)
        /// </summary>
        public string ActiveKey { get; }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="licence">accès au statut</param>
        /// <param name="productName">nom du produit</param>
        /// <param name="licenseName">nom de la license</param>
        /// <param name="proPlus">true si c'est le produit Pro Plus</param>
        /// <param name="retailChannel">true si c'est une license RETAIL</param>
        /// <param name="activeKey">clé d'activation 5 digits</param>
        public OfficeStatus(LicenceStatus licence, string productName, string licenseName, bool proPlus, bool retailChannel, string activeKey)
        {
            // A struct constructor must assign every get-only property. Nothing is validated, so
            // names and key are stored as given, null included.
            this.Licence = licence;
            this.ProductName = productName;
            this.LicenseName = licenseName;
            this.ProPlus = proPlus;
            this.RetailChannel = retailChannel;
            this.ActiveKey = activeKey;
        }
    }
}
