/*
 * Drives the main form's local buttons on the copied project. It covers building and cleaning a
 * configuration, deleting the temp folder, and editing svn_conf.ini through ConfigForm with a save
 * prompt. It also packs the release build into three rar variants and clears the info box. It
 * checks the warnings shown when a setting or file is missing. Each test creates its own
 * FormHarness, so each one starts from a fresh copy.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace VersionTools.Tests
{
    public class LocalJobTests
    {
        private static void Compile(FormHarness h, int nConfig, int nOperator)
        {
            // Both combo boxes are set in one Invoke before the click is posted, so the button
            // sees both choices.
            h.Run(() =>
            {
                h.Get<ComboBox>("comboBox_Config").SelectedIndex = nConfig;
                h.Get<ComboBox>("comboBox_OperatorType").SelectedIndex = nOperator;
            });
            h.Click("btnCompilePrj");
        }

        [Fact]
        public void CompileBuildsAndCleansTheChosenConfiguration()
        {
            using (FormHarness h = new FormHarness())
            {
                string strOutput = Path.Combine(h.m_ProjectDir, "bin/Debug/MCDServer.exe");
                // Configuration 0 with operation 0 builds; the stub output records the
                // configuration and arguments, which the assertion reads back.
                Compile(h, 0, 0);
                h.WaitUntil(() => File.Exists(strOutput));
                Assert.Contains("Debug|Win32 build, arguments: /OpenMonitor", File.ReadAllText(strOutput));
                // Operation 1 on the same configuration cleans, removing the output.
                Compile(h, 0, 1);
                h.WaitUntil(() => !File.Exists(strOutput));
            }
        }

        [Fact]
        public void CleanTempDeletesTheTempFolder()
        {
            using (FormHarness h = new FormHarness())
            {
                string strTemp = Path.Combine(h.m_ProjectDir, "temp");
                Directory.CreateDirectory(Path.Combine(strTemp, "Debug"));
                // The first click finds temp and deletes it; the second finds no folder and
                // reports that it is already cleared.
                h.Click("button_CleanTemp");
                Assert.Equal("清空Temp完毕！", h.Answer());
                Assert.False(Directory.Exists(strTemp));
                h.Click("button_CleanTemp");
                Assert.Equal("已清空！", h.Answer());
            }
        }

        [Fact]
        public void ConfigFileEditIsSavedAndReadAgain()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Click("button_ConfigFile");
                Form config = h.OpenForm("ConfigForm");
                // The edit and the Close go in one posted call because closing raises a modal save
                // prompt, which Answer confirms below.
                h.Post(() =>
                {
                    RichTextBox box = (RichTextBox)FormHarness.Field(config, "richTextBox_ConfigFile");
                    box.Select(box.Text.IndexOf("13128"), 5);
                    box.SelectedText = "13200";
                    config.Close();
                });
                Assert.Equal("配置内容修改，保存？", h.Answer());
                // After saving, the form reads the file again, so both the SVN_NUMBER field and
                // the file on disk must show the new number.
                h.WaitUntil(() => h.Get<string>("SVN_NUMBER") == "13200");
                Assert.Contains("SVN_NUMBER=13200", File.ReadAllText(Path.Combine(h.m_ProjectDir, "Tools/Release_Tools/svn_conf.ini")));
            }
        }

        [Fact]
        public void PackageButtonsPackTheBuildAndClearEmptiesInfo()
        {
            using (FormHarness h = new FormHarness())
            {
                Compile(h, 1, 0);
                h.WaitUntil(() => File.Exists(Path.Combine(h.m_ProjectDir, "bin/Release/MCDServer.exe")));
                string strRar = Path.Combine(h.m_ProjectDir, "Tools/Release_Tools/MCD_server3.0.0.374_13128.rar");
                // Each tuple holds the button, its success line in txtInfo and the expected scheme
                // entry: empty for the plain package, A or B for the schemes.
                foreach (var job in new[] { ("btnPackage", "打包工程文件成功!", ""), ("btnA", "打包方案A工程文件成功!", "A"), ("btnB", "打包方案B工程文件成功!", "B") })
                {
                    // Deleting the rar first makes each listing come from this button's package
                    // alone.
                    File.Delete(strRar);
                    h.Click(job.Item1);
                    h.WaitUntil(() => h.Get<TextBox>("txtInfo").Text.Contains(job.Item2));
                    Assert.Contains("bin/Release/MCDServer.exe", FormHarness.Shell("tar -tf " + strRar));
                    // stderr is dropped and the output trimmed, so a package without a scheme
                    // entry yields the empty string.
                    Assert.Equal(job.Item3, FormHarness.Shell("tar -xOf " + strRar + " scheme 2>/dev/null").Trim());
                }
                h.Click("btnClear");
                h.WaitUntil(() => h.Get<TextBox>("txtInfo").Text == "");
            }
        }

        [Fact]
        public void CompileAndConfigFileRefuseWithoutTheirSettings()
        {
            using (FormHarness h = new FormHarness())
            {
                h.Click("btnCompilePrj");
                // With nothing chosen, Compile first asks for a configuration, then for an
                // operation type once a configuration is set.
                Assert.Equal("请选择编译配置", h.Answer());
                h.Run(() => h.Get<ComboBox>("comboBox_Config").SelectedIndex = 0);
                h.Click("btnCompilePrj");
                Assert.Equal("请选择操作类型", h.Answer());
                File.Delete(Path.Combine(h.m_ProjectDir, "Tools/Release_Tools/svn_conf.ini"));
                h.Click("button_ConfigFile");
                Assert.Equal("缺少svn_conf.ini文件", h.Answer());
            }
        }
    }
}
