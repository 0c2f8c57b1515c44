using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using UglyToad.PdfPig;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace PDFSuperToolkit.Tests
{
    /// <summary>
    /// Runs test code on a WinForms thread, answers the dialogs it opens, makes small PDFs and reads them back.
    /// </summary>
    public static class TestUtil
    {
        /// <summary>
        /// Set in the static constructor, so it is in place before any member of this class draws
        /// text.
        /// </summary>
        static TestUtil()
        {
            PdfSharp.Fonts.GlobalFontSettings.FontResolver = new PdfSharp.Snippets.Font.FailsafeFontResolver();
        }

        /// <summary>The texts of the message boxes shown (and closed) since the last Ui call began.</summary>
        public static List<string> Messages = new List<string>();

        /// <summary>Called for each other dialog that opens; it fills and closes the dialog. Unset: the dialog is cancelled.</summary>
        public static Action<Form> OnDialog;

        /// <summary>
        /// Actions run one after another on the single UI thread. The queue is never completed, and
        /// the thread is a background thread, so it does not keep the process alive.
        /// </summary>
        static readonly System.Collections.Concurrent.BlockingCollection<Action> mQueue = new System.Collections.Concurrent.BlockingCollection<Action>();
        static Thread mUiThread;

        /// <summary>Runs the action on the one STA thread all tests share (Mono marshals to the first WinForms thread),
        /// with a WinForms synchronisation context, closing message boxes.</summary>
        public static void Ui(Action action)
        {
            Messages = new List<string>();
            Exception error = null;
            // The lazy start is not guarded; this relies on test parallelization being disabled.
            if (mUiThread == null)
            {
                mUiThread = new Thread(() => { foreach (Action a in mQueue.GetConsumingEnumerable()) a(); }) { IsBackground = true };
                // Must be set before Start, or it throws.
                mUiThread.SetApartmentState(ApartmentState.STA);
                mUiThread.Start();
            }
            var done = new ManualResetEventSlim();
            mQueue.Add(() =>
            {
                // Set on every run so that a BackgroundWorker started here posts its completion
                // back to this thread.
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                // A WinForms timer ticks only while this thread pumps messages: inside modal
                // loops, DoEvents or WaitFor.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                // A dialog stays open for several ticks; each is handled once.
                var handled = new HashSet<Form>();
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Forms opened with Show, such as the rotate form, are not modal and are
                        // left alone.
                        if (!form.Modal || handled.Contains(form)) continue;
                        handled.Add(form);
                        if (form.GetType().Name.Contains("MessageBox"))
                        {
                            // Read from a private field of the message box form. If that field is
                            // missing, Convert.ToString(null) records "".
                            Messages.Add(Convert.ToString(form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form)));
                            form.Close();
                        }
                        else if (OnDialog != null) { Action<Form> handler = OnDialog; form.BeginInvoke(new Action(() => handler(form))); }
                        else form.DialogResult = DialogResult.Cancel;
                    }
                };
                timer.Start();
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    timer.Dispose();
                    // Cleared so a handler never carries over into the next test.
                    OnDialog = null;
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Close();
                    done.Set();
                }
            });
            // All tests share this thread, so a dialog stuck open would block every later test;
            // the process is ended instead.
            if (!done.Wait(TimeSpan.FromMinutes(5)))
                Environment.FailFast("A test's UI work did not finish within 5 minutes: a dialog was left open.");
            // Rethrows on the test's thread with the original stack trace.
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Pumps the message loop until the condition holds (or the time is up).</summary>
        public static bool WaitFor(Func<bool> condition, int intTimeoutMs = 60000)
        {
            // Returns false on timeout instead of throwing; WaitForWorker ignores the result.
            DateTime dtEnd = DateTime.Now.AddMilliseconds(intTimeoutMs);
            while (!condition())
            {
                if (DateTime.Now > dtEnd) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>Pumps the message loop until the form's background worker has finished.</summary>
        public static void WaitForWorker(Form form, string strWorker = "backgroundWorker1")
        {
            var worker = Get<System.ComponentModel.BackgroundWorker>(form, strWorker);
            WaitFor(() => !worker.IsBusy);
            // After IsBusy clears, the completion handler and its message box may still be
            // pending; 300 ms covers a few timer ticks.
            WaitFor(() => false, 300);
        }

        /// <summary>
        /// Walks up the base types. A name that no type declares ends in NullReferenceException,
        /// once the walk passes object.
        /// </summary>
        public static T Get<T>(object obj, string strName)
        {
            for (Type type = obj.GetType(); ; type = type.BaseType)
            {
                FieldInfo field = type.GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public);
                if (field != null) return (T)field.GetValue(obj);
            }
        }

        public static object Call(object obj, string strMethod, params object[] args)
        {
            Type type = obj.GetType();
            while (type.GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public) == null) type = type.BaseType;
            // The exception the method threw is rethrown instead of the TargetInvocationException
            // wrapper.
            try { return type.GetMethod(strMethod, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(obj, args); }
            catch (TargetInvocationException ex) { ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }

        /// <summary>Clicks Process; once its worker runs, clicks it again as an impatient user would (that click must be ignored).</summary>
        public static void ClickProcessTwice(object form)
        {
            Click(form, "btnProcess");
            // The second click happens only while the worker runs.
            if (Get<System.ComponentModel.BackgroundWorker>(form, "backgroundWorker1").IsBusy)
                Click(form, "btnProcess");
        }

        /// <summary>Clicks the named button of the form.</summary>
        public static void Click(object form, string strButton)
        {
            // OnClick raises Click directly. Unlike PerformClick, it does not need the button to
            // be visible and enabled, so forms never shown still respond, and a disabled button
            // still fires.
            Call(Get<Button>(form, strButton), "OnClick", EventArgs.Empty);
        }

        /// <summary>A new empty folder for one test.</summary>
        public static string NewFolder()
        {
            // The folder name uses 8 hex digits of a new GUID; folders are never removed.
            string strFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "pst-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            System.IO.Directory.CreateDirectory(strFolder);
            return strFolder;
        }

        /// <summary>Writes a PDF with one A4 page per text, each page showing its text; protected when a password is given.</summary>
        public static string MakePdf(string strFile, string[] pageTexts, string strUserPassword = null, string strOwnerPassword = null)
        {
            using (var document = new PdfSharp.Pdf.PdfDocument())
            {
                foreach (string strText in pageTexts)
                {
                    PdfPage page = document.AddPage();
                    using (XGraphics gfx = XGraphics.FromPdfPage(page))
                        gfx.DrawString(strText, new XFont("Arial", 14), XBrushes.Black, new XPoint(72, 100));
                }
                // Protected only when a password is given; the owner password defaults to the user
                // password.
                if (strUserPassword != null || strOwnerPassword != null)
                {
                    document.SecuritySettings.UserPassword = strUserPassword;
                    document.SecuritySettings.OwnerPassword = strOwnerPassword ?? strUserPassword;
                }
                document.Save(strFile);
            }
            return strFile;
        }

        /// <summary>A one-page PDF that draws "World" first and then "Hello" left of it on the same line.</summary>
        public static string MakeReversedPdf(string strFile)
        {
            // The text is drawn in the opposite of reading order, to check that text is read by
            // position.
            using (var document = new PdfSharp.Pdf.PdfDocument())
            {
                using (XGraphics gfx = XGraphics.FromPdfPage(document.AddPage()))
                {
                    gfx.DrawString("World", new XFont("Arial", 14), XBrushes.Black, new XPoint(200, 100));
                    gfx.DrawString("Hello", new XFont("Arial", 14), XBrushes.Black, new XPoint(72, 100));
                }
                document.Save(strFile);
            }
            return strFile;
        }

        /// <summary>A 4-page PDF that LibreOffice writes (subset fonts with /ToUnicode, one /Resources shared by all pages):
        /// "ALPHA" on pages 1, 2 (twice) and 4; a 40x30 image drawn on page 1 and a 20x10 one on page 2; the bookmarks
        /// Chapter Alpha (Section Alpha One), Chapter Bravo (Section Bravo One, Section Bravo Two), Chapter Charlie.</summary>
        public static readonly Lazy<string> OfficePdf = new Lazy<string>(() =>
        {
            string strFolder = NewFolder(), strFodt = System.IO.Path.Combine(strFolder, "office.fodt");
            // Pixels / 10 give centimetres with integer division: 40×30 gives 4×3 cm, and 20×10
            // gives 2×1 cm.
            string Image(int intWidth, int intHeight)
            {
                using (var bitmap = new System.Drawing.Bitmap(intWidth, intHeight))
                using (var ms = new System.IO.MemoryStream())
                {
                    using (var g = System.Drawing.Graphics.FromImage(bitmap)) g.Clear(System.Drawing.Color.SteelBlue);
                    bitmap.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
                    return $"<draw:frame text:anchor-type=\"as-char\" svg:width=\"{intWidth / 10}cm\" svg:height=\"{intHeight / 10}cm\"><draw:image><office:binary-data>{Convert.ToBase64String(ms.ToArray())}</office:binary-data></draw:image></draw:frame>";
                }
            }
            System.IO.File.WriteAllText(strFodt, "<?xml version=\"1.0\" encoding=\"UTF-8\"?><office:document xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" " +
                "xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\" xmlns:style=\"urn:oasis:names:tc:opendocument:xmlns:style:1.0\" xmlns:fo=\"urn:oasis:names:tc:opendocument:xmlns:xsl-fo-compatible:1.0\" " +
                "xmlns:draw=\"urn:oasis:names:tc:opendocument:xmlns:drawing:1.0\" xmlns:svg=\"urn:oasis:names:tc:opendocument:xmlns:svg-compatible:1.0\" office:version=\"1.2\" office:mimetype=\"application/vnd.oasis.opendocument.text\">" +
                "<office:automatic-styles><style:style style:name=\"PB\" style:family=\"paragraph\" style:parent-style-name=\"Heading_20_1\"><style:paragraph-properties fo:break-before=\"page\"/></style:style>" +
                "<style:style style:name=\"P4\" style:family=\"paragraph\"><style:paragraph-properties fo:break-before=\"page\"/></style:style></office:automatic-styles><office:body><office:text>" +
                "<text:h text:outline-level=\"1\">Chapter Alpha</text:h><text:h text:outline-level=\"2\">Section Alpha One</text:h><text:p>The ALPHA line " + Image(40, 30) + "</text:p>" +
                "<text:h text:style-name=\"PB\" text:outline-level=\"1\">Chapter Bravo</text:h><text:h text:outline-level=\"2\">Section Bravo One</text:h><text:h text:outline-level=\"2\">Section Bravo Two</text:h>" +
                "<text:p>Both ALPHA and ALPHA here " + Image(20, 10) + "</text:p><text:h text:style-name=\"PB\" text:outline-level=\"1\">Chapter Charlie</text:h><text:p>No match</text:p>" +
                "<text:p text:style-name=\"P4\">Last ALPHA page</text:p></office:text></office:body></office:document>");
            // UserInstallation gives the conversion a fresh profile inside the test folder, passed
            // as a file URI. The wait has no timeout.
            using (var soffice = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("soffice", "-env:UserInstallation=" + new Uri(System.IO.Path.Combine(strFolder, "profile")).AbsoluteUri +
                $" --headless --convert-to pdf --outdir \"{strFolder}\" \"{strFodt}\"") { UseShellExecute = false }))
                soffice.WaitForExit();
            // The converter keeps the input's base name and changes only the extension.
            return System.IO.Path.ChangeExtension(strFodt, ".pdf");
        });

        /// <summary>The text of each page of the PDF, read with PdfPig.</summary>
        public static List<string> PageTexts(string strFile, string strPassword = null)
        {
            // A null password is used for unprotected files.
            var options = new ParsingOptions { Password = strPassword };
            using (var document = UglyToad.PdfPig.PdfDocument.Open(strFile, options))
                return document.GetPages().Select(p => string.Join(" ", p.GetWords().Select(w => w.Text))).ToList();
        }
    }
}
