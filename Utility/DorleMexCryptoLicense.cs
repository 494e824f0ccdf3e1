using LogicNP.CryptoLicensing;

namespace Utility
{
    /// <summary>
    /// The product's licence: a CryptoLicense stored under the product's own registry key. A new
    /// one holds the installed licence code.
    /// </summary>
    public class DorleMexCryptoLicense : CryptoLicense
    {
        public DorleMexCryptoLicense()
        {
            RegistryStoragePath = @"HKCR\DorleMex.WorkSure\License";
        }
    }

    /// <summary>
    /// The hardware that a licence is bound to (see RegisterDlg's DlgGetHardwareToken).
    /// </summary>
    public class HardwareToken
    {
    }
}
