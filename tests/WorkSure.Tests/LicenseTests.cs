/*
 * Tests the licence dialog against a fixed stored licence. Through WithRegisterDlg, each test
 * saves a licence code, opens the dialog from the console menu and acts on it. Afterwards it
 * builds a new licence object to see what remains stored. Codes come from Code, which
 * base64-encodes key=value lines. None of these codes carries a valid signature, so both
 * activation attempts here end in an error message, which MessageOf reads from the message box.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Utility;
using WorkSureConsole;
using WorkSureConsole.Generic_Dialogs;
using Xunit;

namespace WorkSure.Tests
{
    /// <summary>
    /// The licence dialog. No code can make a licence valid here.
    /// </summary>
    public class LicenseTests
    {
        /// <summary>
        /// The stored licence is an ID, a usage period and user data whose fields are separated by
        /// #. The company label and the offline mail text are taken from it.
        /// </summary>
        private const string Installed = "ID=1001\nMaxUsageDays=365\nUserData=CompanyName=Acme Ltd#ContactName=Ann Smith#ContactEmail=ann@acme.test#Users=25\n";

        private static string Code(string lines)
        {
            // UTF-8 bytes, then base64. Code(Installed) is therefore exactly the text that the
            // stored licence should still hold after each test.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(lines));
        }

        /// <summary>
        /// Installs a licence as the stored one, and opens the licence dialog from the console's
        /// menu; the dialog is handed to the answer.
        /// </summary>
        private static void WithRegisterDlg(Action<RegisterDlg> answer)
        {
            // Saved before the database and window exist, so the dialog shows this licence when it
            // opens.
            new DorleMexCryptoLicense { LicenseCode = Code(Installed) }.Save();
            TestData.NewDatabase();
            Ui.Run(() =>
            {
                MainDlg main = new MainDlg();
                main.Show();
                var dialogs = Ui.WithDialogs(main.miLicense.PerformClick, f => answer((RegisterDlg)f));
                // Exactly one dialog must appear, and it must be the licence dialog.
                Assert.IsType<RegisterDlg>(dialogs.Single());
                main.Close();
            });
        }

        private static string MessageOf(Action action)
        {
            string text = null;
            // Reads the message text field of each dialog the action opens. If there are several,
            // the last one wins.
            Ui.WithDialogs(action, f => text = Ui.Field<string>(f, "msgbox_text"));
            return text;
        }

        [Fact]
        public void PastedCodeLeavesTheLicenceInvalidAndTheDialogSaysSo()
        {
            string pasted = Code("ID=1002\nMaxUsageDays=365\nUserData=CompanyName=Beta GmbH#ContactName=Bo Berg#ContactEmail=bo@beta.test#Users=40#RenewalProfile=WorkSureAnnual\n");
            WithRegisterDlg(dlg =>
            {
                Assert.Equal("Acme Ltd", Ui.Field<Label>(dlg, "lblCompany").Text);
                // While the stored licence is shown, the activate button stays hidden. It appears
                // once a new code has been loaded.
                Assert.False(dlg.bnActivate.Visible);

                Clipboard.SetText(pasted);
                Ui.Call(dlg, "bnClipboard_Click", null, EventArgs.Empty);
                Assert.Equal("Beta GmbH", Ui.Field<Label>(dlg, "lblCompany").Text);
                Assert.Equal("40", Ui.Field<Label>(dlg, "lblNoOfUsers").Text);
                Assert.True(dlg.bnActivate.Visible);

                // The pasted code has no valid signature, so activation reports InvalidSignature.
                // The two spaces after the full stop are part of the expected text.
                Assert.Equal("The license is invalid.  Details: InvalidSignature", MessageOf(dlg.bnActivate.PerformClick));
                Assert.IsType<WebProxyDlg>(Ui.WithDialogs(dlg.bnProxy.PerformClick).Single());
            });
            DorleMexCryptoLicense license = new DorleMexCryptoLicense();
            // The failed activation leaves the stored code as it was installed.
            Assert.Equal(Code(Installed), license.LicenseCode);
            Assert.NotEqual(LogicNP.CryptoLicensing.LicenseStatus.Valid, license.Status);
        }

        [Fact]
        public void AdditiveCodeTypedShowsItsUsersAndIsRefused()
        {
            string additive = Code("ID=2002\nUserData=Variable=Users#Inc=5\n");
            WithRegisterDlg(dlg =>
            {
                // Typed a character at a time: each cut-short code is taken without an error.
                TextBox box = Ui.Field<TextBox>(dlg, "tbLicenseKey");
                // Each appended character raises a text change with an incomplete base64 string.
                // The test passes only if none of these throws.
                box.Text = "";
                foreach (char c in additive)
                    box.AppendText(c.ToString());
                // A code with Variable=Users and Inc=5 is shown as five additional users.
                Assert.Equal("Additional 5 Users", Ui.Field<Label>(dlg, "lblAdditionalLicenseText").Text);

                Assert.Equal("Problem applying additive license", MessageOf(dlg.bnActivate.PerformClick));
            });
            Assert.Equal(Code(Installed), new DorleMexCryptoLicense().LicenseCode);
            // No value named after the additive licence's ID, 2002, may exist under this key.
            using (RegistryKey applied = Registry.ClassesRoot.OpenSubKey(@"LogicNP.CryptoLicensing\Licenses"))
                Assert.Null(applied.GetValue("2002"));
        }

        [Fact]
        public void OfflineActivationAndDeactivationShowTheMailWhenNoMailProgramOpens()
        {
            string machine = new DorleMexCryptoLicense().GetLocalMachineCodeAsString();
            WithRegisterDlg(dlg =>
            {
                string text = null;
                // Keeps the text of the multiline dialog and leaves text unchanged for any other
                // dialog, such as the warning box.
                Action<Form> read = f => text = f is GetMultilineString ? Ui.Field<TextBox>(f, "tbText").Text : text;

                // No mail program opens, so offline activation falls back to a multiline dialog
                // holding the mail text.
                Assert.IsType<GetMultilineString>(Ui.WithDialogs(() => Ui.Call(dlg, "bnOffline_Click", null, EventArgs.Empty), read).Single());
                Assert.Contains("Company name: Acme Ltd" + Environment.NewLine, text);
                Assert.Contains("License ID: 1001" + Environment.NewLine + "Machine ID: " + machine, text);

                // The warning is answered Yes, then the mail text holds the deactivation code.
                Ui.WithDialogs(() => Ui.Call(dlg, "bnDeactivate_Click", null, EventArgs.Empty), f =>
                {
                    if (f is GetMultilineString)
                        read(f);
                    else
                        f.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == "Yes").PerformClick();
                });
                // The deactivation code is the licence ID and the local machine code, encoded the
                // same way Code encodes licences.
                Assert.Contains("Deactivation code: " + Code("ID=1001\nDeactivated=" + machine), text);
            });
            // Deactivation clears the stored licence code.
            Assert.Equal("", new DorleMexCryptoLicense().LicenseCode);
        }
    }
}
