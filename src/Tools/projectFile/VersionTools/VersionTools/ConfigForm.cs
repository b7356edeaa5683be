/*
 * Plain-text editor window for one configuration file. DisplayConfigFile loads the file into the
 * rich text box and titles the window with the file name. Closing the window offers to save edits
 * back to the same path. Changed becomes true only after such a save, so after closing the caller
 * can see whether the file was written.
 */
using System;
using System.Windows.Forms;

namespace VersionTools
{
    public class ConfigForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.RichTextBox richTextBox_ConfigFile;

        private string m_StrFilePath = "";
        public string FilePath
        {
            get
            {
                return m_StrFilePath;
            }
            set
            {
                m_StrFilePath = value;
            }      
        }

        private bool bChanged =false;
        public bool Changed
        {
            get { return bChanged; }
            set { bChanged = value; }
        }

        public ConfigForm()
        {
            this.InitializeComponent();

            m_StrFilePath = "";
            this.Text = "";
        }

        /// <summary>
        /// Only records the path and title; the file is not loaded until DisplayConfigFile is
        /// called. The title is the text after the last backslash, or the whole path when there is
        /// none, since LastIndexOf then returns -1.
        /// </summary>
        public ConfigForm(string strFilePath)
        {
            this.InitializeComponent();

            m_StrFilePath = strFilePath;
            this.Text = m_StrFilePath.Substring(m_StrFilePath.LastIndexOf("\\") + 1);
        }


        //重载一个显示配置文件的函数
        public void DisplayConfigFile(string strFilePath)
        {
            m_StrFilePath = strFilePath;

            if (System.IO.File.Exists(m_StrFilePath))
            {
                this.richTextBox_ConfigFile.LoadFile(m_StrFilePath, RichTextBoxStreamType.PlainText);
                // Clearing Modified after loading keeps the load itself from counting as an edit
                // when the form closes.
                this.richTextBox_ConfigFile.Modified = false;
                this.Text = m_StrFilePath.Substring(m_StrFilePath.LastIndexOf("\\") + 1);
            }
        }


        /// <summary>
        /// Reloads from the path already stored. A missing file leaves the box and the title as
        /// they were.
        /// </summary>
        public void DisplayConfigFile()
        {
            
            if (System.IO.File.Exists(m_StrFilePath))
            {
                this.richTextBox_ConfigFile.LoadFile(m_StrFilePath, RichTextBoxStreamType.PlainText);
                this.richTextBox_ConfigFile.Modified = false;
                this.Text = m_StrFilePath.Substring(m_StrFilePath.LastIndexOf("\\") + 1);
            }
        }

        /// <summary>
        /// Choosing No closes without saving; this handler never cancels the close.
        /// </summary>
        private void ConfigForm_FormClosing_1(object sender, FormClosingEventArgs e)
        {
            if (this.richTextBox_ConfigFile.Modified)
            {
                DialogResult dlg = MessageBox.Show("配置内容修改，保存？", "提示：", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

                if (dlg == DialogResult.Yes)
                {
                    this.richTextBox_ConfigFile.SaveFile(m_StrFilePath, RichTextBoxStreamType.PlainText);
                    bChanged = true;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.richTextBox_ConfigFile = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // richTextBox_ConfigFile
            // 
            this.richTextBox_ConfigFile.Location = new System.Drawing.Point(0, -2);
            this.richTextBox_ConfigFile.Name = "richTextBox_ConfigFile";
            this.richTextBox_ConfigFile.Size = new System.Drawing.Size(826, 472);
            this.richTextBox_ConfigFile.TabIndex = 1;
            this.richTextBox_ConfigFile.Text = "";
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(817, 458);
            this.Controls.Add(this.richTextBox_ConfigFile);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConfigForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "配置文件：";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ConfigForm_FormClosing_1);
            this.ResumeLayout(false);
        }
    }
}
