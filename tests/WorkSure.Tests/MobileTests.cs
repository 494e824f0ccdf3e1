/*
 * Registers a mobile number through the console's mobile dialog and checks where it ends up. The
 * number is stored as digits only in WorkSureConfiguration.CellNumber. When the service answers,
 * it also appears in the record file as the atom key, a tab and the number. Register opens the
 * dialog, types the number and calls the register handler directly. It returns either whether the
 * success label shows or the exception the handler raised.
 */
using System;
using System.IO;
using System.Linq;
using WorkSureCommon;
using WorkSureConsole;
using Xunit;

namespace WorkSure.Tests
{
    /// <summary>
    /// Registering a mobile phone number with the atom service (the stand-in that .ci/run
    /// starts).
    /// </summary>
    public class MobileTests
    {
        private static string AtomServiceAddress
        {
            get { return "http://127.0.0.1:" + (Environment.GetEnvironmentVariable("WORKSURE_ATOM_PORT") ?? "2526") + "/AtomService.asmx"; }
        }

        private static string RecordFile
        {
            get { return Environment.GetEnvironmentVariable("WORKSURE_ATOM_RECORD") ?? "/tmp/worksure-atoms.txt"; }
        }

        /// <summary>
        /// Opens the dialog from the console's menu, enters the number and clicks Link; returns
        /// whether the success label shows, or the error that the click raised.
        /// </summary>
        private static object Register(string number)
        {
            object result = null;
            TestData.NewDatabase();
            // Cleared first, so a stored number afterwards can only come from this registration.
            WorkSureConfiguration.CellNumber = "";
            Ui.Run(() =>
            {
                MainDlg main = new MainDlg();
                main.Show();
                Ui.WithDialogs(main.miMobile.PerformClick, f =>
                {
                    Ui.Field<Infragistics.Win.UltraWinMaskedEdit.UltraMaskedEdit>(f, "umeCellNumber").Text = number;
                    try
                    {
                        Ui.Call(f, "bnRegister_Click", null, EventArgs.Empty);
                        result = Ui.Field<Infragistics.Win.Misc.UltraLabel>(f, "lblSuccess").Visible;
                    }
                    catch (Exception e)
                    {
                        // The handler's own error is the inner exception of the one that Ui.Call
                        // throws, so that inner one becomes the result.
                        result = e.InnerException;
                    }
                });
                main.Close();
            });
            return result;
        }

        [Fact]
        public void RegisterSendsTheDigitsToTheAtomServiceAndStoresTheNumber()
        {
            WorkSureConfiguration.AtomServiceAddress = AtomServiceAddress;
            // Brackets, the space and the dash are stripped: (555) 123-4567 is stored and sent as
            // 5551234567.
            Assert.Equal(true, Register("(555) 123-4567"));
            Assert.Equal("5551234567", WorkSureConfiguration.CellNumber);
            Assert.Contains(WorkSureConfiguration.AtomKey + "\t5551234567", File.ReadAllLines(RecordFile));
        }

        [Fact]
        public void NumberIsStoredEvenWhenTheServiceCannotBeReached()
        {
            // Nothing answers on port 1 here, so the call fails with a WebException. The second
            // test checks that the number is stored anyway.
            WorkSureConfiguration.AtomServiceAddress = "http://127.0.0.1:1/AtomService.asmx";
            Assert.IsAssignableFrom<System.Net.WebException>(Register("(555) 765-4321"));
            Assert.Equal("5557654321", WorkSureConfiguration.CellNumber);
        }
    }
}
