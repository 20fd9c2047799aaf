/*
 * Shows a modal error-report dialog whose labels come from locale keys and, on request, mails the
 * user's extra notes with two log files attached over SMTP. HandleError builds and shows the form.
 * The Send button calls SendMail with the game's warnings log under the user's Documents folder
 * and the mod's own runtime log. SendMail hides both buttons behind the progress bar while it
 * sends, closes the form on success, and on any exception brings the buttons back and appends the
 * exception to the runtime log. The title-bar help button shows where those two logs live.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;

using FarEastMod.Debugging;
using FarEastMod.Localization;

namespace FarEastMod.ErrorHandling
{
    public partial class ErrorOccured : Form
    {
        /// <summary>
        /// Password paired with the sender address as the SMTP credentials in SendMail.
        /// </summary>
        private const string password = "<SMTP_PASSWORD>";
        
        public ErrorOccured()
        {
            this.InitializeComponent();
            // The progress bar sits in the same place as the buttons at the bottom of the form, so
            // it stays hidden until a send begins.
            this.SendProgress.Hide();

            // Each label is replaced by its localized text. TryGetString returns a placeholder
            // string rather than null for an unknown key, so GetValueOrDefault always yields a
            // usable value.
            this.Text = Locale.TryGetString(11005494).GetValueOrDefault().GetValue();
            this.label1.Text = Locale.TryGetString(11005487).GetValueOrDefault().GetValue();
            this.label3.Text = Locale.TryGetString(11005488).GetValueOrDefault().GetValue();
            this.label2.Text = Locale.TryGetString(11005489).GetValueOrDefault().GetValue();
            this.DoSend.Text = Locale.TryGetString(11005490).GetValueOrDefault().GetValue();
            this.NoSend.Text = Locale.TryGetString(11005491).GetValueOrDefault().GetValue();
        }

        private void NoSend_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Runs on the UI thread, so the sleeps and the send block the form; the
        /// Application.DoEvents calls let the progress bar repaint in between.
        /// </summary>
        private void DoSend_Click(object sender, EventArgs e)
        {
            try
            {
                this.SendProgress.Value = 25;
                UserExpectedSleep(350);


                // The path is joined with backslashes, so it follows the Windows layout under the
                // Documents folder.
                string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\my games\Company of Heroes Relaunch\warnings.log";
                string runtimePath = Log.LogFile;

                // A log that does not exist is left out of the mail, so the report is sent without it.
                SendMail(ExtraInfo.Text, new FileInfo[]
                {
                    new FileInfo(myDocumentsPath),
                    new FileInfo(runtimePath),
                });
            }
            catch (Exception err)
            {
                // An exception raised outside SendMail's own handler, such as one from building
                // the paths, is only appended to the runtime log, and the dialog stays open.
                File.AppendAllText(Log.LogFile, err.ToString() + Environment.NewLine);
            }
        }
        /// <summary>
        /// additional is the user's text from ExtraInfo. Each file is attached only if it exists on
        /// disk when the mail is built.
        /// </summary>
        private void SendMail(string additional, FileInfo[] files)
        {
            // Only an exactly empty box is replaced; text made only of whitespace is sent as
            // typed.
            if (additional == string.Empty)
            {
                additional = "No additional info";
            }
            try
            {
                MailAddress from = new MailAddress("reports@sender.example", "From Far East Auto Error Handler");
                MailAddress to = new MailAddress("support@receiver.example", "To Sam Example");

                this.SendProgress.Show();
                this.DoSend.Hide();
                this.NoSend.Hide();

                // Host and port come from SMTP_HOST and SMTP_PORT when those are set. A
                // non-numeric SMTP_PORT makes int.Parse throw, which lands in the catch below and
                // restores the buttons. Timeout is in milliseconds, so a stalled send can block
                // the window for up to 150 seconds.
                using (SmtpClient smtp = new SmtpClient
                {
                    Host = Environment.GetEnvironmentVariable("SMTP_HOST") ?? "smtp.gmail.com",
                    Port = int.Parse(Environment.GetEnvironmentVariable("SMTP_PORT") ?? "587"),
                    EnableSsl = true,
                    DeliveryMethod = SmtpDeliveryMethod.Network,
                    UseDefaultCredentials = false,
                    Credentials = new NetworkCredential(from.Address, password),
                    Timeout =  150000,
                })
                {
                    string mod_ver = Locale.TryGetString(Locale.ModVersionKey).Value.GetValue();
                    using (MailMessage message = new MailMessage(from, to))
                    // Mono's MailMessage does not dispose its attachments, which would keep the logs
                    // open and make the runtime log unwritable after a failed send.
                    using (message.Attachments)
                    {
                        // DateTime.Now is formatted with the current culture, so the subject's
                        // date layout follows the user's regional settings.
                        message.Subject = $"[Far East War Mod Error] {DateTime.Now}";
                        message.Body =
                            $"Error Sent using .exe version: {Application.ProductVersion}\n" +
                            $"Mod Version: {mod_ver}\n\n" +
                            $"Additional Information:\n{additional}";

                        for (int i = 0; i < files.Length; i++)
                        {
                            // Attachments are skipped when their file does not exist, so a missing log
                            // does not stop the send.
                            if (files[i].Exists)
                            {
                                message.Attachments.Add(new Attachment(files[i].FullName));
                            }
                        }

                        // The send is synchronous and throws on failure, which reaches the catch
                        // below before the progress value or Close is reached.
                        smtp.Send(message);
                    }
                }

                this.SendProgress.Value = 100;
                Application.DoEvents();
                // The dialog closes only after a send that succeeded; on failure it stays open
                // and the buttons come back.
                UserExpectedSleep(750);

                this.Close();
            }
            catch (Exception err)
            {
                // Reverses the Show/Hide calls made before sending, so the user can retry or
                // dismiss.
                this.SendProgress.Hide();
                this.DoSend.Show();
                this.NoSend.Show();
                File.AppendAllText(Log.LogFile, err.ToString() + Environment.NewLine);
            }
        }

        /// <summary>
        /// ShowDialog blocks the caller until the form closes, so code after HandleError runs only
        /// once the user has sent or dismissed the report.
        /// </summary>
        public static void HandleError()
        {
            ErrorOccured err = new ErrorOccured();
            err.ShowDialog();
        }
        /// <summary>
        /// Pauses so the user can see the current progress value, then pumps pending messages so
        /// the bar repaints; the window does not respond during the sleep.
        /// </summary>
        private static void UserExpectedSleep(int milliSeconds)
        {
            Thread.Sleep(milliSeconds);
            Application.DoEvents();
        }

        /// <summary>
        /// Setting e.Cancel to true stops the form from switching to the help cursor that the
        /// title-bar help button would otherwise start.
        /// </summary>
        private void ErrorOccured_HelpButtonClicked(object sender, CancelEventArgs e)
        {
            string myDocumentsPath = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\my games\Company of Heroes Relaunch\warnings.log";
            string runtimePath = Log.LogFile;

            // The text for key 11005493 receives the warnings log path as %ARG0% and the runtime
            // log path as %ARG1%.
            string mb_text = Locale.TryGetString(11005493).GetValueOrDefault().GetValue(myDocumentsPath, runtimePath);
            string mb_title = Locale.TryGetString(11005492).GetValueOrDefault().GetValue();
            MessageBox.Show(mb_text, mb_title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            e.Cancel = true;
        }
    }
}
