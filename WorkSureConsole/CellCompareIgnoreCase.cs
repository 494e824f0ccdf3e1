/*
 * Orders two grid cells by comparing the text of their values, ignoring case, through the
 * non-generic IComparer interface.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using System.Security.Cryptography;

namespace WorkSureConsole {
    class CellCompareIgnoreCase : System.Collections.IComparer {
        private CellCompareIgnoreCase() {
        }
        int System.Collections.IComparer.Compare(object x, object y) {
            UltraGridCell cX = (UltraGridCell)x;
            UltraGridCell cY = (UltraGridCell)y;
            // Values compare as text, so 10 sorts before 9; a null Value throws here.
            string sX = cX.Value.ToString();
            string sY = cY.Value.ToString();
            // Uses the current culture, so "abc" and "ABC" return 0.
            return string.Compare(sX, sY, true);
        }
    }
}
