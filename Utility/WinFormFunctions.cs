/*
 * Reads and sets the selection of combo boxes holding IntString items by their integer value, and
 * tells whether the current Windows identity is in the built-in Administrators role.
 */
using System.Security.Principal;
using System.Windows.Forms;

namespace Utility
{
    public static class WinFormFunctions
    {
        /// <summary>
        /// The combo's selected IntString; value -1 when nothing is selected.
        /// </summary>
        public static IntString SelectedIntString(ComboBox combo)
        {
            return combo.SelectedItem as IntString ?? new IntString(-1, "");
        }

        public static void SelectIntString(ComboBox combo, int value)
        {
            for (int i = 0; i < combo.Items.Count; i++)
            {
                IntString item = combo.Items[i] as IntString;
                // Items that are not IntString are skipped, and the first match wins. With no
                // match, the selection stays as it was.
                if (item != null && item.m_iValue == value)
                {
                    combo.SelectedIndex = i;
                    return;
                }
            }
        }
    }

    public static class VistaTools
    {
        public static bool IsElevated()
        {
            return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
        }
    }
}
