/*
 * Lists license states; None, value zero, is the enum's default.
 */
using System.Windows.Forms;

namespace ZENLELIX.Core.UI
{
    public enum LicenseState
    {
        None,
        Licensed,
        NotLicensed
    }
}
