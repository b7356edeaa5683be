/*
 * Gives each test its own copy of the git-tracked stubs/mcd files in a temp folder and makes that
 * folder the current directory. It then runs MainForm on a separate STA thread. Tests reach the
 * form only through Invoke and BeginInvoke. Run waits for the UI thread to finish, while Post and
 * Click return at once, so a click that opens a modal message box leaves the test free to find it
 * and answer it with Answer. WaitFor polls until a timeout. Dispose closes what is open, restores
 * the directory and deletes the copy. Tests run one at a time because they change the process-wide
 * current directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VersionTools.Tests
{
    /// <summary>
    /// 在 stubs/mcd 的副本上启动主窗口（如程序所做），点击按钮，回答模态对话框
    /// </summary>
    public class FormHarness : IDisposable
    {
        public readonly string m_ProjectDir;
        public MainForm m_Form;
        private readonly string m_WorkDir;
        private readonly string m_OldDir = Environment.CurrentDirectory;

        public FormHarness()
        {
            string strRoot = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder to the first parent holding stubs/mcd; at
            // the root GetDirectoryName returns null and Path.Combine throws, so a tree without
            // stubs/mcd ends in an exception instead of looping.
            while (!Directory.Exists(Path.Combine(strRoot, "stubs/mcd")))
            {
                strRoot = Path.GetDirectoryName(strRoot);
            }
            m_WorkDir = Path.Combine(Path.GetTempPath(), "vt-" + Guid.NewGuid().ToString("N"));
            m_ProjectDir = Path.Combine(m_WorkDir, "stubs/mcd");
            // 只复制 git 跟踪的文件：运行程序留在 stubs/mcd 里的编译结果和包不带过去
            Directory.CreateDirectory(m_WorkDir);
            // tar writes the listed paths to a pipe and the second tar unpacks them with their
            // relative paths kept, so the copy lands at m_WorkDir/stubs/mcd.
            Shell("cd '" + strRoot + "' && git ls-files stubs/mcd | tar -cT - | tar -xC '" + m_WorkDir + "'");
            // From here, relative paths resolve against the copy; Dispose restores the old
            // directory.
            Environment.CurrentDirectory = m_WorkDir;

            ManualResetEvent evtLoaded = new ManualResetEvent(false);
            // The form gets its own background STA thread and message loop, so the test thread
            // stays free to poll and answer dialogs.
            Thread uiThread = new Thread(() =>
            {
                m_Form = new MainForm();
                m_Form.Shown += (sender, e) => evtLoaded.Set();
                Application.Run(m_Form);
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            // Shown sets the event, so the constructor returns only after the form is displayed,
            // or fails after 30 s.
            Assert.True(evtLoaded.WaitOne(30000), "MainForm did not show");
        }

        public static string Shell(string strCommand)
        {
            // Double quotes inside the command are escaped so it survives being wrapped in quotes
            // for sh -c; only stdout is captured and the exit code is ignored.
            ProcessStartInfo info = new ProcessStartInfo("/bin/sh", "-c \"" + strCommand.Replace("\"", "\\\"") + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                string strOut = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return strOut;
            }
        }

        public static object Field(object obj, string strName)
        {
            // Reads a private instance field by name; an unknown name makes GetField return null,
            // and GetValue then throws.
            return obj.GetType().GetField(strName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(obj);
        }

        public T Get<T>(string strName)
        {
            return (T)Field(m_Form, strName);
        }

        public T Run<T>(Func<T> fn)
        {
            // Invoke blocks until fn finishes, so fn must not open a modal dialog; use Post for
            // that.
            return (T)m_Form.Invoke(fn);
        }

        public void Run(Action fn)
        {
            m_Form.Invoke(fn);
        }

        /// <summary>在界面线程上执行，不等它的模态对话框</summary>
        public void Post(Action fn)
        {
            m_Form.BeginInvoke(fn);
        }

        public void Click(string strButton)
        {
            Post(() => Get<Button>(strButton).PerformClick());
        }

        public string Info
        {
            get { return Run(() => Get<TextBox>("txtInfo").Text); }
        }

        public T WaitFor<T>(Func<T> fn, int nSeconds = 30) where T : class
        {
            DateTime end = DateTime.Now.AddSeconds(nSeconds);
            while (DateTime.Now < end)
            {
                // Polls fn on the UI thread every 100 ms until it returns non-null; the 30 s
                // default allows about 300 tries before TimeoutException.
                T result = Run(fn);
                if (result != null)
                {
                    return result;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("gave up waiting");
        }

        public void WaitUntil(Func<bool> fn, int nSeconds = 30)
        {
            // Maps true to a non-null empty string and false to null, so WaitFor's null check can
            // serve a bool condition.
            WaitFor(() => fn() ? "" : null, nSeconds);
        }

        public Form OpenForm(string strType)
        {
            return WaitFor(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == strType && f.Visible));
        }

        /// <summary>等模态消息框，点它的第一个按钮（确定／是），等它关闭，返回它的文字</summary>
        public string Answer()
        {
            Form box = OpenForm("MessageBoxForm");
            string strText = Run(() =>
            {
                box.Controls.OfType<Button>().First().PerformClick();
                return (string)Field(box, "msgbox_text");
            });
            // Waits until the box has left OpenForms and the main form is enabled again, meaning
            // the modal loop has ended before the test goes on.
            WaitUntil(() => m_Form.Enabled && !Application.OpenForms.Cast<Form>().Contains(box));
            return strText;
        }

        public ListViewItem Item(string strListView, int nIndex)
        {
            return Run(() => Get<ListView>(strListView).Items[nIndex]);
        }

        public string Status(int nIndex)
        {
            return Run(() => Get<ListView>("listView_Server").Items[nIndex].SubItems[1].Text);
        }

        public void Dispose()
        {
            // ToArray copies the matches first because closing a form changes OpenForms; each box
            // is closed on its own thread, and only then the main form.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
            {
                box.Invoke((Action)box.Close);
            }
            Run(() => m_Form.Close());
            Environment.CurrentDirectory = m_OldDir;
            Directory.Delete(m_WorkDir, true);
        }
    }
}
