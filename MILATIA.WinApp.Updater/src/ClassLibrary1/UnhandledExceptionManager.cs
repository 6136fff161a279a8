using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net.Mail;
using System.Threading;
using System.Windows.Forms;

namespace ClassLibrary1
{
    /// <summary>
    /// Catches the exceptions nobody handled (UI thread and AppDomain) and reports them as the
    /// flags ("True"/"False") say: log file beside the exe, event log, screenshot, e-mail, dialog,
    /// and ending the program.
    /// </summary>
    public static class UnhandledExceptionManager
    {
        private static string _EmailTo, _ContactInfo, _Smtp;
        private static bool _SendEmail, _LogToFile, _LogToEventLog, _TakeSnapshot, _DisplayDialog, _EmailScreenshot, _KillAppOnException;

        public static void AddHandler(string emailTo, string contactInfo, string sendEmail, string logToFile,
            string logToEventLog, string takeSnapshot, string displayDialog, string emailScreenshot,
            string killAppOnException, string ignoreDebug, string smtp, bool consoleApp)
        {
            if (Convert.ToBoolean(ignoreDebug) && Debugger.IsAttached)
                return;
            _EmailTo = emailTo;
            _ContactInfo = contactInfo;
            _Smtp = smtp;
            _SendEmail = Convert.ToBoolean(sendEmail);
            _LogToFile = Convert.ToBoolean(logToFile);
            _LogToEventLog = Convert.ToBoolean(logToEventLog);
            _TakeSnapshot = Convert.ToBoolean(takeSnapshot);
            _DisplayDialog = Convert.ToBoolean(displayDialog);
            _EmailScreenshot = Convert.ToBoolean(emailScreenshot);
            _KillAppOnException = Convert.ToBoolean(killAppOnException);

            if (!consoleApp)
                Application.ThreadException += delegate(object sender, ThreadExceptionEventArgs e) { Report(e.Exception, false); };
            AppDomain.CurrentDomain.UnhandledException += delegate(object sender, UnhandledExceptionEventArgs e) { Report(e.ExceptionObject as Exception, e.IsTerminating); };
        }

        /// <summary>
        /// Full path of the log file: UnhandledExceptionLog.txt beside the exe.
        /// </summary>
        public static string LogFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UnhandledExceptionLog.txt"); }
        }

        private static void Report(Exception ex, bool terminating)
        {
            string text = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + Application.ProductName + " " + Application.ProductVersion
                + Environment.NewLine + ex + Environment.NewLine;
            string shot = Path.ChangeExtension(LogFile, ".png");
            Try(delegate { if (_LogToFile) File.AppendAllText(LogFile, text); });
            Try(delegate { if (_LogToEventLog) EventLog.WriteEntry(Application.ProductName, text, EventLogEntryType.Error); });
            Try(delegate
            {
                if (!_TakeSnapshot && !_EmailScreenshot) return;
                Rectangle bounds = SystemInformation.VirtualScreen;
                using (Bitmap bmp = new Bitmap(bounds.Width, bounds.Height))
                {
                    using (Graphics g = Graphics.FromImage(bmp))
                        g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                    bmp.Save(shot, ImageFormat.Png);
                }
            });
            Try(delegate
            {
                if (!_SendEmail) return;
                using (MailMessage mail = new MailMessage(_EmailTo, _EmailTo, "Unhandled exception: " + Application.ProductName, text))
                {
                    if (_EmailScreenshot && File.Exists(shot)) mail.Attachments.Add(new Attachment(shot));
                    new SmtpClient(_Smtp).Send(mail);
                }
            });
            if (_DisplayDialog)
                MessageBox.Show(ex.Message + Environment.NewLine + Environment.NewLine + _ContactInfo, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (_KillAppOnException && !terminating)
                Environment.Exit(-1);
        }

        private static void Try(ThreadStart action)
        {
            try { action(); }
            catch { }
        }
    }
}
