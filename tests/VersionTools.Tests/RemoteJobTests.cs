/*
 * Runs the remote features against the stub servers. It checks the status column, uploading a
 * package to a checked server and both shutdown buttons. It also covers listing and checking
 * versions, starting a chosen version and querying status directly through SSHClientHelper. Status
 * is checked with WaitUntil because the form polls it. Tests create under /cygdrive/d/MCD/Server
 * the version folders they need.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VersionTools.Tests
{
    /// <summary>
    /// 对 stubs/remote 的替身服务器（127.0.0.1 与 127.0.0.2 的 2222 端口）执行远程功能
    /// </summary>
    public class RemoteJobTests
    {
        private const string strServer = "127.0.0.1:2222:mcd:mcd";
        private const string strVersion = "MCD_server3.0.0.374_13128";
        /// <summary>
        /// A version is deployed to the server root plus the package name without .rar.
        /// </summary>
        private const string strVersionDir = "/cygdrive/d/MCD/Server/" + strVersion;

        public RemoteJobTests()
        {
            // xUnit builds a new instance for each test, so every test starts with no remote
            // versions and no .running_ markers.
            FormHarness.Shell("rm -rf /cygdrive/d/MCD/Server/* ~mcd/.running_*");
        }

        [Fact]
        public void StatusShowsStoppedRunningAndRefusedLogin()
        {
            Directory.CreateDirectory(strVersionDir);
            using (FormHarness h = new FormHarness())
            {
                h.WaitUntil(() => h.Status(0) == "已关闭");
                // Row 2 shows a failed connection while row 0, with the same IP, connects.
                h.WaitUntil(() => h.Status(2) == "连接失败");
                // Starting the server directly, not through the form, checks that the status poll
                // picks up the change.
                Assert.True(new SSHClientHelper().StartServer(strServer, h.m_ProjectDir, strVersion + ".rar"));
                h.WaitUntil(() => h.Status(0) == "运行中");
            }
        }

        [Fact]
        public void DistributeUploadsThePackageToTheCheckedServer()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Click("button_Distribute");
                Assert.Equal("请先选择要发布的服务器", h.Answer());
                // 远程解压失败（包已损坏）时报失败
                File.WriteAllText(h.m_ProjectDir + "/Tools/Release_Tools/" + strVersion + ".rar", "broken");
                h.Run(() => h.Item("listView_Server", 0).Checked = true);
                h.Click("button_Distribute");
                // The end-of-upload line is awaited first, since the success or failure line is
                // written before it.
                h.WaitUntil(() => h.Get<TextBox>("txtInfo").Text.Contains("上传文件到远程服务器结束!"));
                Assert.Contains("发布版本到服务器127.0.0.1失败!", h.Info);
                FormHarness.Shell(h.m_ProjectDir + "/bat/Admin_buildr_tools.bat && " + h.m_ProjectDir + "/Tools/Release_Tools/tools_package.bat 3.0.0.374 13128");
                h.Click("button_Distribute");
                h.WaitUntil(() => h.Get<TextBox>("txtInfo").Text.Contains("发布版本到服务器127.0.0.1成功!"));
                Assert.True(File.Exists(strVersionDir + "/bin/Release/MCDServer.exe"));
            }
        }

        [Theory]
        [InlineData("btn_shutdown_server")]
        [InlineData("btnFastShutdown")]
        public void ShutdownStopsTheCheckedServer(string strButton)
        {
            Directory.CreateDirectory(strVersionDir);
            using (FormHarness h = new FormHarness())
            {
                Assert.True(new SSHClientHelper().StartServer(strServer, h.m_ProjectDir, strVersion + ".rar"));
                h.WaitUntil(() => h.Status(0) == "运行中");
                h.Run(() => h.Item("listView_Server", 0).Checked = true);
                h.Click(strButton);
                h.WaitUntil(() => h.Status(0) == "已关闭");
            }
        }

        private static void ListVersions(FormHarness h)
        {
            // Selecting row 0 makes the form fetch that server's versions; any item appearing
            // means the list has loaded.
            h.Run(() => h.Item("listView_Server", 0).Selected = true);
            h.WaitUntil(() => h.Get<ListView>("listView_version").Items.Count > 0);
        }

        [Fact]
        public void SelectingServerListsVersionsAndSelectingVersionChecksIt()
        {
            Directory.CreateDirectory("/cygdrive/d/MCD/Server/MCD_server3.0.0.373_13000");
            Directory.CreateDirectory(strVersionDir);
            using (FormHarness h = new FormHarness())
            {
                ListVersions(h);
                ListView versions = h.Get<ListView>("listView_version");
                // Names are sorted because the list order is not part of the assertion.
                string[] strsName = h.Run(() => versions.Items.Cast<ListViewItem>().Select(item => item.Text).OrderBy(s => s).ToArray());
                Assert.Equal(new[] { "MCD_server3.0.0.373_13000", strVersion }, strsName);
                foreach (int nIndex in new[] { 0, 1 })
                {
                    h.Run(() => versions.Items[nIndex].Selected = true);
                    // Selecting a version leaves exactly that one checked, unchecking the other.
                    Assert.Equal(new[] { nIndex }, h.Run(() => versions.CheckedIndices.Cast<int>().ToArray()));
                }
            }
        }

        [Fact]
        public void StartServerStartsTheCheckedVersionAndRefusesWhileRunning()
        {
            Directory.CreateDirectory(strVersionDir);
            using (FormHarness h = new FormHarness())
            {
                h.Click("btnStartServer");
                Assert.Equal("请先选择要启动的服务器", h.Answer());
                h.Run(() => h.Item("listView_Server", 0).Checked = h.Item("listView_Server", 1).Checked = true);
                h.Click("btnStartServer");
                Assert.Equal("请先选择要启动的的版本", h.Answer());
                ListVersions(h);
                h.Run(() => h.Item("listView_version", 0).Selected = true);
                h.WaitUntil(() => h.Status(0) == "已关闭");
                h.Click("btnStartServer");
                h.WaitUntil(() => h.Get<TextBox>("txtInfo").Text.Contains("启动远程服务器完毕!"));
                Assert.Contains("启动远程服务器版本3.0.0.374_13128成功!", h.Info);
                h.WaitUntil(() => h.Status(0) == "运行中" && h.Status(1) == "运行中");
                h.Click("btnStartServer");
                // A third click, with the servers now running, is refused.
                Assert.Equal("请先关闭服务器再启动", h.Answer());
            }
        }

        [Fact]
        public void QueryServerFindsAStoppedServerEveryTime()
        {
            SSHClientHelper helper = new SSHClientHelper();
            // A hundred queries in a row must all report 0 for the stopped server, not just most
            // of them.
            for (int i = 0; i < 100; i++)
            {
                Assert.Equal(0, helper.QueryServer(strServer));
            }
        }
    }
}
