/*
 * Checks the main window's startup state: its title and the three server rows in order. It reads
 * the SVN number and project version from the release settings. It also waits until polling moves
 * row 1's status off the initial 未知.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace VersionTools.Tests
{
    public class StartTests
    {
        [Fact]
        public void MainWindowListsServersReadsReleaseSettingsAndPollsStatus()
        {
            using (FormHarness h = new FormHarness())
            {
                Assert.Equal("版本发布工具", h.Run(() => h.m_Form.Text));
                string[] strsIp = h.Run(() => h.Get<ListView>("listView_Server").Items.Cast<ListViewItem>().Select(item => item.Text).ToArray());
                Assert.Equal(new[] { "127.0.0.1", "127.0.0.2", "127.0.0.1" }, strsIp);
                Assert.Equal("13128", h.Get<string>("SVN_NUMBER"));
                Assert.Equal("3.0.0.374", h.Get<string>("PROJECT_VERSION"));
                h.WaitUntil(() => h.Status(1) != "未知");
            }
        }
    }
}
