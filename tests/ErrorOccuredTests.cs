/*
 * Drives the error-report dialog through ErrorOccured.HandleError as the program's start does,
 * then checks what it leaves outside itself: mail files in the mail folder, the launcher log, and
 * captions taken from the locale. HandleErrorAndUse is the shared path. A Forms timer polls the
 * open forms while HandleError blocks on its dialog, hands the visible dialog to the test's action
 * once, and closes it on timeout. The locale is loaded inside that helper before the dialog opens.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

using FarEastMod.Debugging;
using FarEastMod.ErrorHandling;
using FarEastMod.Localization;

using Xunit;

namespace FarEastMod.Tests
{
    /// <summary>
    /// Opens the dialog as the start does, with the shipped locale, and uses it as a player would. Mail goes to
    /// the SMTP stand-in that tests/run.sh starts (SMTP_HOST, SMTP_PORT), which writes it into MAIL_FOLDER.
    /// </summary>
    public class ErrorOccuredTests
    {
        /// <summary>
        /// Read once when the class loads; the tests that count mail compare the number of files
        /// here before and after the dialog.
        /// </summary>
        private static readonly string MailFolder = Environment.GetEnvironmentVariable("MAIL_FOLDER");

        /// <summary>
        /// Runs HandleError; once the dialog shows, hands it to use. Closes it after 30 s if it is still open.
        /// </summary>
        private static bool HandleErrorAndUse(Action<ErrorOccured> use)
        {
            bool closedByTest = false;
            int ticks = 0;
            // A Forms timer raises Tick on the thread's message loop, so it only fires while
            // HandleError's modal dialog is pumping messages.
            using (Timer timer = new Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    ErrorOccured dialog = Application.OpenForms.OfType<ErrorOccured>().FirstOrDefault();
                    if (dialog == null || !dialog.Visible) return;
                    // Only ticks that see a visible dialog are counted. The first runs the action,
                    // and later ones wait. When the count passes 300 ticks of 100 ms, about 30 s,
                    // the dialog is closed and the run is counted as failed.
                    if (ticks++ == 0) use(dialog);
                    else if (ticks > 300) { closedByTest = true; dialog.Close(); }
                };
                // The timer starts before HandleError because HandleError does not return until
                // the dialog is closed.
                timer.Start();
                // The dialog's captions come from the locale, so it must be loaded first.
                Locale.LoadLocale();
                ErrorOccured.HandleError();
            }
            // True when the test's own action closed the dialog, false when the timeout did.
            return !closedByTest;
        }

        [Fact]
        public void SendErrorMailsNotesVersionAndBothLogsThenCloses()
        {
            // A game warning log in the game logs folder, so the mail's attachment of it can be
            // checked below.
            Directory.CreateDirectory(GameFolder.GameLogs);
            File.WriteAllText(Path.Combine(GameFolder.GameLogs, "warnings.log"), "game warning");
            // Clearing and writing one line gives the launcher log known content before it is
            // attached as CoHFEW.exe.log.
            Log.Clear();
            Log.Info("launcher line");
            int before = Directory.GetFiles(MailFolder).Length;

            Assert.True(HandleErrorAndUse(dialog =>
            {
                dialog.Controls["ExtraInfo"].Text = "It broke when I pressed play";
                ((Button)dialog.Controls["DoSend"]).PerformClick();
            }));

            string[] mails = Directory.GetFiles(MailFolder);
            Assert.Equal(before + 1, mails.Length);
            // Takes the newest file by write time, since the folder may also hold mail from
            // earlier tests.
            string mail = File.ReadAllText(mails.OrderBy(File.GetLastWriteTimeUtc).Last());
            Assert.Contains("Mod Version: v1.0.0.0", mail);
            Assert.Contains("It broke when I pressed play", mail);
            Assert.Contains("filename=warnings.log", mail);
            Assert.Contains("filename=CoHFEW.exe.log", mail);
        }

        [Fact]
        public void FailedSendIsLoggedAndLeavesTheDialogOpen()
        {
            Log.Clear();
            string port = Environment.GetEnvironmentVariable("SMTP_PORT");
            bool openAfterSend = false;
            Environment.SetEnvironmentVariable("SMTP_PORT", "1"); // nothing listens there
            try
            {
                Assert.True(HandleErrorAndUse(dialog =>
                {
                    ((Button)dialog.Controls["DoSend"]).PerformClick();
                    // Read right after the click: a failed send must leave the dialog visible. The
                    // action then closes it itself, so HandleError returns without the timeout.
                    openAfterSend = dialog.Visible;
                    dialog.Close();
                }));
            }
            finally
            {
                Environment.SetEnvironmentVariable("SMTP_PORT", port);
            }
            Assert.True(openAfterSend);
            // The failure is expected in the launcher log under the SmtpException type name.
            Assert.Contains("System.Net.Mail.SmtpException", File.ReadAllText("CoHFEW.exe.log"));
        }

        [Fact]
        public void DoNotSendClosesWithoutMailAndDialogShowsLocaleCaptionsAndImages()
        {
            int before = Directory.GetFiles(MailFolder).Length;
            string[] captions = null;
            System.Drawing.Image header = null;
            System.Drawing.Icon icon = null;
            Assert.True(HandleErrorAndUse(dialog =>
            {
                captions = new[] { dialog.Text, dialog.Controls["label3"].Text, dialog.Controls["DoSend"].Text };
                header = ((PictureBox)dialog.Controls["Logo"]).Image;
                icon = dialog.Icon;
                ((Button)dialog.Controls["NoSend"]).PerformClick();
            }));
            // No mail file added: closing through NoSend sends nothing.
            Assert.Equal(before, Directory.GetFiles(MailFolder).Length);
            // The label3 caption is compared with the locale's string for that key rather than
            // with fixed text.
            Assert.Equal(new[] { "Far East War Error Handler", Locale.TryGetString(11005488).Value.GetValue(), "Send Error" }, captions);
            // A width of 264 shows the Logo image was loaded.
            Assert.Equal(264, header.Width);
            Assert.NotNull(icon);
        }
    }
}
