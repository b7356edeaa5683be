/*
 * Runs project maintenance actions for the main form: deleting the project's temp folder, and
 * running a build or clean batch script chosen from the static compile and operator type strings.
 * Callers set m_CompileType and m_OperatorType and call SetMainForm before using these commands.
 * ExeCompilePrjCmd stores the monitor flag in a field and hands off to BeginCompile on a new
 * thread, so the caller returns while the script runs.
 */
using System;
using System.Text;

using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace VersionTools
{
    public class CompileMgr
    {
        /// <summary>
        /// Root that both the temp and bat folders are resolved against, by plain string
        /// concatenation with a backslash.
        /// </summary>
        private string m_ProjectDir = string.Empty;
        /// <summary>
        /// Written by ExeCompilePrjCmd and read later by BeginCompile on the worker thread; it
        /// decides whether /OpenMonitor is passed to the script.
        /// </summary>
        private bool m_bEnableOpenMonitor;
        private MainForm m_pMainform;
        public string ProjectDir
        {
            get{return m_ProjectDir;}
            set{m_ProjectDir = value; }
        }

        private StringBuilder Content = new StringBuilder();
        public CompileMgr()
        {

        }

        /// <summary>
        /// Shared by all instances. Only Win32D and Win32R are mapped to scripts in BeginCompile.
        /// </summary>
        public static string m_CompileType = null;
        /// <summary>
        /// Compared only against "clean"; any other value, null included, selects the build
        /// scripts.
        /// </summary>
        public static string m_OperatorType = null;

        public static string CompileType_Debug = "Win32D";
        public static string CompileType_Release = "Win32R";
        public static string CompileType_Debug64 = "Win64D";
        public static string CompileType_Release64 = "Win64R";

        public static string OperatorType_Build = "build";
        public static string OperatorType_Clean = "clean";
        public static string OpenMonitor = "/OpenMonitor";

        public void SetMainForm(MainForm pMainform)
        {
            m_pMainform = pMainform;
        }

        /// <summary>
        /// Deletes ProjectDir\temp and everything in it, with the main form disabled during the
        /// delete. A missing folder is reported as already cleared, and any exception is reported
        /// as the folder being in use. The finally block re-enables the form on every path, the
        /// early return included, so SetMainForm must have been called first.
        /// </summary>
        public void ExeCleanTempCmd()
        {
            string strTempDir = m_ProjectDir + @"\temp";
            try
            {
                if (!System.IO.Directory.Exists(strTempDir))
                {
                    MessageBox.Show("已清空！", "信息：", MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                    return;
                }
                m_pMainform.Enabled = false;//禁止使用mainform
                System.IO.Directory.Delete(strTempDir, true);
                
                if (MessageBox.Show("清空Temp完毕！", "信息：", MessageBoxButtons.OK,
                    MessageBoxIcon.Information) == DialogResult.OK)
                {
                    m_pMainform.Enabled = true;
                }            
            }
            catch (System.Exception)
            {
                 MessageBox.Show("该目录正在被使用，无法删除！", "信息：", MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            }
            finally
            {
                m_pMainform.Enabled = true;
            }

        }

        /// <summary>
        /// Returns at once; the script is chosen and run on a new thread, which reads the flag
        /// stored here.
        /// </summary>
        public void ExeCompilePrjCmd(Form frm, bool bEnableOpenMonitor)
        {
            m_bEnableOpenMonitor = bEnableOpenMonitor;  //记录参数
            Thread newThread = new Thread(new ThreadStart(BeginCompile));
            newThread.Start();
        }

        /// <summary>
        /// Maps operator and compile type to one of four batch files in ProjectDir\bat. For
        /// example, "clean" with "Win32R" gives ...\bat\Admin_buildcr_tools.bat, run with
        /// "/OpenMonitor" when monitoring is enabled. Win64D, Win64R or an unset type stop with an
        /// error box and run nothing.
        /// </summary>
        private void BeginCompile()
        {
            string strParam = "";
            try
            {
                string strArgs = OpenMonitor;
                if (!m_bEnableOpenMonitor)
                {
                    strArgs = "";
                }

                string strBatfilepath = m_ProjectDir + @"\bat";
                if (!System.IO.Directory.Exists(strBatfilepath))
                {
                    MessageBox.Show("没有配置批处理！", "执行失败：", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (m_OperatorType == OperatorType_Clean)
                {
                    if (m_CompileType == CompileType_Debug)
                    {
                        strParam = strBatfilepath + @"\Admin_buildcd_tools.bat";
                    }
                    else if (m_CompileType == CompileType_Release)
                    {
                        strParam = strBatfilepath + @"\Admin_buildcr_tools.bat";
                    }
                    else
                    {
                        MessageBox.Show("没有配置clear批处理文件！", "执行失败：", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
                else
                {
                    if (m_CompileType == CompileType_Debug)
                    {
                        strParam = strBatfilepath + @"\Admin_buildd_tools.bat";
                    }
                    else if (m_CompileType == CompileType_Release)
                    {
                        strParam = strBatfilepath + @"\Admin_buildr_tools.bat";
                    }
                    else
                    {
                        MessageBox.Show("没有配置clear批处理文件！", "执行失败：", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }


                //执行批处理
                try
                {
                    System.Diagnostics.Process pr = new System.Diagnostics.Process();
                    pr.StartInfo.FileName = strParam;
                    pr.StartInfo.CreateNoWindow = false;
                    // Shell execution starts the .bat file directly and shows its console window.
                    // The bat folder as working directory makes relative paths inside the script
                    // resolve there.
                    pr.StartInfo.UseShellExecute = true;
                    pr.StartInfo.WorkingDirectory = strBatfilepath;//设置路径
                    pr.StartInfo.Arguments = strArgs;
                    pr.Start();
                    // The exit code is not examined; only failures to start the script reach the
                    // catch below.
                    pr.WaitForExit();
                }
                catch (System.Exception error)
                {
                    MessageBox.Show(error.Message, "执行失败：", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch (System.Exception error)
            {
                MessageBox.Show(error.Message, "执行失败：", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
