/*
 * Drives a build-and-release workflow from one window: it compiles through CompileMgr, runs
 * packaging batch files, uploads a rar archive to remote hosts over SSH, and starts or stops
 * servers there. At load, hosts come from the app settings "host_count" and "remote_hostN", and
 * each row keeps its full host string in Tag for the SSHClientHelper calls. A background thread
 * polls every host with its own SSH client about once per pass-plus-a-second, and marshals each
 * status back to the UI through Invoke. Button handlers use a second client. Version and SVN
 * number come from the REL_VER section of svn_conf.ini and feed both the archive name and the
 * batch-file arguments.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Drawing;
using Nini.Config;


namespace VersionTools
{	
	public class MainForm : Form
	{	
		CompileMgr m_pCompileMgr = new CompileMgr();
		/// <summary>
		/// Root of every derived path: the ini file, the packaging directory, and the local
		/// directory passed to the SSH upload and start calls.
		/// </summary>
		string m_projectdir = ConfigurationSettings.AppSettings["project_dir"];		
		ConfigForm m_ConfigForm;
		string iniFilePath;
		string strPackageWorkDir;
		
		//多线程
        private System.Threading.Thread ThreadWork;
        /// <summary>
        /// Shared between the UI thread and the worker. FormClosed sets it true, and the worker
        /// resets it to false just before signalling evtObj.
        /// </summary>
        private bool bThreadExit = false;
		/// <summary>
		/// Rows for the worker to poll. Entries are only added in MainForm_Load before the thread
		/// starts, so the worker iterates this list instead of listView_Server.Items.
		/// </summary>
		LinkedList<CListData> m_arrList = new LinkedList<CListData>();		

		class CListData
		{
			public ListViewItem item;
			public CListData()
			{
			}	
		};
	
		/// <summary>
		/// The query client is used only by doWork. pSSHClientOperator serves the button handlers,
		/// so polling and user actions never share one client instance.
		/// </summary>
		SSHClientHelper pSSHClientQuery = new SSHClientHelper();
		SSHClientHelper pSSHClientOperator = new SSHClientHelper();
			

		/// <summary>
		/// Matches UpdateServerStatus so the worker can pass a boxed status int and a ListViewItem
		/// through Invoke.
		/// </summary>
		delegate void UiProcessFunction (object param, object param2);
		/// <summary>
		/// Starts unsignalled; doWork sets it once its loop ends, and MainForm_FormClosed waits on
		/// it.
		/// </summary>
		ManualResetEvent evtObj = new ManualResetEvent(false);	
		
		/// <summary>
		/// InitializeComponent runs first so the controls exist before anything else. Example:
		/// project_dir "D:\proj" gives "D:\proj\Tools\Release_Tools\svn_conf.ini" and package dir
		/// "D:\proj\Tools\Release_Tools".
		/// </summary>
		public MainForm()
		{	
			InitializeComponent();
			m_pCompileMgr.ProjectDir = m_projectdir;
			m_pCompileMgr.SetMainForm(this);
			m_ConfigForm  = new ConfigForm();		
			iniFilePath = m_projectdir + "\\Tools\\Release_Tools\\svn_conf.ini";
			strPackageWorkDir = m_projectdir + "\\Tools\\Release_Tools";
		}
		
		/// <summary>
		/// Both are null until ReadConfig runs in MainForm_Load, and they are refreshed after the
		/// config dialog closes.
		/// </summary>
		string SVN_NUMBER;
		string PROJECT_VERSION;		
		//清空temp文件
		private void button_CleanTemp_Click(object sender, EventArgs e)
		{
			txtInfo.Text += "正在清空临时文件，请稍等...\r\n";
			// Runs synchronously on the UI thread, so the form does not respond until the cleanup
			// returns.
			m_pCompileMgr.ExeCleanTempCmd();
			txtInfo.Text += "已经清空临时文件\r\n";
		}
		//编译工程文件
		private void btnCompilePrj_Click(object sender, EventArgs e)
		{	
			// This is appended before validation, so the message appears even when a missing
			// selection stops the build.
			txtInfo.Text += "正在编译工程文件，请等待联合编译完成...\r\n";
			if(comboBox_Config.SelectedIndex < 0)
			{
				MessageBox.Show(this, "请选择编译配置", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		    	comboBox_Config.Focus();
				return;
			}
			if(comboBox_OperatorType.SelectedIndex < 0)
			{
				MessageBox.Show(this, "请选择操作类型", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
		    	comboBox_OperatorType.Focus();
				return;
			}
			
			// The monitor checkbox decides whether CompileMgr shows its joint-build progress
			// display.
			m_pCompileMgr.ExeCompilePrjCmd(this, checkBox_OpenMonitor.Checked);
		}
		
		
		/// <summary>
		/// Writes the static CompileMgr.m_CompileType, which ExeCompilePrjCmd reads. A selection of
		/// -1 falls to the last branch and gives an empty string.
		/// </summary>
		private void comboBox_Config_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(comboBox_Config.SelectedIndex == 0)
			{
				CompileMgr.m_CompileType = CompileMgr.CompileType_Debug;
			}
			else if(comboBox_Config.SelectedIndex == 1)
			{
				CompileMgr.m_CompileType = CompileMgr.CompileType_Release;
			}	
			else if(comboBox_Config.SelectedIndex == 2)
			{
				CompileMgr.m_CompileType = CompileMgr.CompileType_Debug64;
			}
			else if(comboBox_Config.SelectedIndex == 3)
			{
				CompileMgr.m_CompileType = CompileMgr.CompileType_Release64;
			}
			else 
			{
				CompileMgr.m_CompileType = "";
			}
		}
		
		/// <summary>
		/// Also relabels the compile button so it names the chosen operation.
		/// </summary>
		private void comboBox_OperatorType_SelectedIndexChanged(object sender, EventArgs e)
		{
			if(comboBox_OperatorType.SelectedIndex == 0)
			{
				CompileMgr.m_OperatorType = CompileMgr.OperatorType_Build; 
				btnCompilePrj.Text = "Build";
			}
			else if(comboBox_OperatorType.SelectedIndex == 1)
			{
				CompileMgr.m_OperatorType = CompileMgr.OperatorType_Clean;
				btnCompilePrj.Text = "Clean";
			}	
			else 
			{
				CompileMgr.m_OperatorType = "";
			}
		}

		private void MainForm_Load(object sender, EventArgs e)
		{
			comboBox_Config.Items.Clear();
			comboBox_Config.Items.Add("Debug|Win32");
			comboBox_Config.Items.Add("Release|Win32");
			
			// Column 0 holds the IP and column 1 the status. UpdateServerStatus and ServerIsRun
			// read SubItems[1].
			listView_Server.Columns.AddRange(new ColumnHeader[]{
				new ColumnHeader{
					Name = "IP",
					Text = "发布IP地址",
					Width = 150
				},
				
				new ColumnHeader{
					Name = "Status",
					Text = "状态",					
					Width = 200
				}				
			});
            
            listView_Server.FullRowSelect = true;
            listView_Server.Items.Clear();
            
            listView_version.Columns.AddRange(new ColumnHeader[]{
				new ColumnHeader{
					Name = "Version",
					Text = "版本目录",					
					Width = 250
				}				
			});
            listView_version.FullRowSelect = true;
            listView_version.Items.Clear();

			// int.Parse throws if host_count is missing or not numeric. Indexes whose remote_hostN
			// entry is empty are skipped, so gaps in numbering are allowed.
			int nHost = int.Parse(ConfigurationSettings.AppSettings["host_count"]);
			listView_Server.BeginUpdate();
			for (int i=0; i<nHost; i++)
			{
				string strHost = ConfigurationSettings.AppSettings["remote_host" + i.ToString()];
				if(!string.IsNullOrEmpty(strHost))
				{
					// Only the part before the first ':' is shown. For example, "host:rest"
					// displays "host", while the full string stays in Tag for SSH calls and tag
					// matching.
					string[] param = strHost.Split(':');
					ListViewItem item = new ListViewItem();
					item.Tag = strHost;
					item.Text = param[0];
					listView_Server.Items.Add(item);
					// Stays as the unknown marker until the first polling pass updates it.
					item.SubItems.Add("未知");
					
					//保存到列表
					CListData data = new CListData();	
					data.item = item;
					m_arrList.AddLast(data);
				}
			}

			listView_Server.EndUpdate();
			
			//读取配置			
			ReadConfig();
			
			//打开线程
			ThreadWork = new System.Threading.Thread(doWork);
			ThreadWork.IsBackground = true;
			ThreadWork.Start();
		}
		private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			bThreadExit = true;
			// Waits at most 1000 ms. A pass that queries several hosts and then sleeps a second
			// can outlast this, and in that case closing simply continues.
			evtObj.WaitOne(1000);//等待线程退出了
		}
		
		//从ini文件中读取远程升级配置文件
		private void ReadConfig()
		{
			IConfigSource config = new IniConfigSource(iniFilePath);
			IConfig confIniFile = config.Configs["REL_VER"];
			// The version key read here is SVR_VERSION_NUMBER, not PROJECT_VERSION.
			this.SVN_NUMBER = confIniFile.Get("SVN_NUMBER");
			this.PROJECT_VERSION = confIniFile.Get("SVR_VERSION_NUMBER");		
		}
		
		//查询服务器
		private void doWork()
		{	
			// The flag is checked only between full passes, so exit can be delayed by every
			// pending QueryServer call plus the sleep.
			while(!bThreadExit)
			{		
				try
				{
					//检查每台
					foreach (CListData data in m_arrList) 
					{
						string strOne = (string)data.item.Tag;
						int nStatus = pSSHClientQuery.QueryServer(strOne);
						// Invoke blocks the worker until UpdateServerStatus finishes on the UI
						// thread. If the form is gone, Invoke throws, the empty catch swallows it,
						// and the loop goes on.
						Invoke(new UiProcessFunction(UpdateServerStatus), nStatus, data.item);
					}	
					
					// An exception anywhere in the pass jumps past this sleep, so the next pass
					// starts immediately.
					Thread.Sleep(1000);					
				}
				catch(Exception ex)
				{
				}		
			}
			// The flag is reset before signalling, so the waiter on evtObj sees the thread's loop
			// already ended.
			bThreadExit = false;
			evtObj.Set();			
		}
		
		/// <summary>
		/// Runs on the UI thread. Status 0 shows closed, 1 shows running, and any other value shows
		/// connection failed. ServerIsRun compares against the running text.
		/// </summary>
		public void UpdateServerStatus(object param, object param2)
		{
			int nStatus = (int)param;
			ListViewItem item = (ListViewItem)param2;
			if(nStatus == 0)
			{				
				item.SubItems[1].Text = "已关闭";
			}
			else if(nStatus == 1)
			{
				item.SubItems[1].Text = "运行中";				
			}
			else
			{
				item.SubItems[1].Text = "连接失败";
			}
		}


		//发布版本
		private void button_Distribute_Click(object sender, EventArgs e)
		{
			if(listView_Server.CheckedItems.Count <= 0)//选择的服务器个数为0
			{
				MessageBox.Show("请先选择要发布的服务器", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			//1)提示用户操作
			txtInfo.Text += "正在上传文件到远程服务器，请稍等...\r\n";

			string strFile = "MCD_server" + PROJECT_VERSION + "_" + SVN_NUMBER + ".rar";
			//2)上传文件
			foreach (ListViewItem item in listView_Server.CheckedItems) 
			{
				string strOne = (string)item.Tag;
				string[] param = strOne.Split(':');
				// Uploads run one after another on the UI thread, and each host's result is logged
				// separately.
				bool bSuc = pSSHClientOperator.UploadFile(strOne, m_projectdir,  strFile);
				if(bSuc)
				{
					txtInfo.Text += "发布版本到服务器" + param[0] + "成功!\r\n";
				}
				else
				{	
					txtInfo.Text += "发布版本到服务器" + param[0] + "失败!\r\n";
				}
			}
			txtInfo.Text += "上传文件到远程服务器结束!\r\n";
		}
		
		//关闭服务器
		private void btn_shutdown_server_Click(object sender, EventArgs e)
		{
			//0)是否检测
			if(listView_Server.CheckedItems.Count <= 0)
			{
				MessageBox.Show("请先选择要关闭的服务器", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			//1)提示用户操作
			txtInfo.Text += "正在关闭远程服务器，请稍等...\r\n";
			//2)关闭服务器
			foreach (ListViewItem item in listView_Server.CheckedItems) 
			{
				string strOne = (string)item.Tag;
				// No result is checked; the status column changes only when the poller next sees
				// the host.
				pSSHClientOperator.ShutDownServer(strOne);
			}
			txtInfo.Text += "请注意服务器组中的服务器状态是否关闭结束!\r\n";			
		}
		
		//配置文件
		private void button_ConfigFile_Click(object sender, EventArgs e)
		{
			if(!File.Exists(iniFilePath))
			{
				MessageBox.Show("缺少svn_conf.ini文件", "错误：", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			m_ConfigForm.FilePath = iniFilePath;
			m_ConfigForm.DisplayConfigFile();
			m_ConfigForm.ShowDialog();
			if(m_ConfigForm.Changed)
			{
				m_ConfigForm.Changed = false;
				this.Refresh();
				Activate();
			}
			// This is called whether or not the dialog changed anything, so edited numbers take
			// effect for the next package or upload.
			ReadConfig();
		}
		
		//打包程序
		private void btnPackage_Click(object sender, EventArgs e)
		{
			txtInfo.Text += "正在打包工程文件，请稍等...\r\n";
			try
			{
				// The batch gets version and SVN number as two space-separated arguments.
				// WaitForExit blocks the UI until the script ends. The exit code is not inspected;
				// only a failure to start reaches the catch.
				Process pPackage = new Process();
				pPackage.StartInfo.FileName = strPackageWorkDir + "\\tools_package.bat";
				pPackage.StartInfo.CreateNoWindow = false;
				pPackage.StartInfo.UseShellExecute = true;
				pPackage.StartInfo.WorkingDirectory = strPackageWorkDir;
				pPackage.StartInfo.Arguments = PROJECT_VERSION + " " + SVN_NUMBER;
				pPackage.Start();
				pPackage.WaitForExit();
			}
			catch(Exception err)
			{
				txtInfo.Text += "打包工程文件失败!\r\n";
				MessageBox.Show(err.Message, "执行失败：", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			txtInfo.Text += "打包工程文件成功!\r\n";
		}
		
		//启动服务器
		private void btnStartServer_Click(object sender, EventArgs e)
		{			
			if(listView_Server.CheckedItems.Count <= 0)
			{
				MessageBox.Show("请先选择要启动的服务器", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			if(listView_version.CheckedItems.Count <= 0)
			{
				MessageBox.Show("请先选择要启动的的版本", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// Only the first checked version is used. listView_version_ItemSelectionChanged keeps
			// at most one row checked.
			ListViewItem item = listView_version.CheckedItems[0];
			string strValue = (string)item.Tag;
			string[] param = strValue.Split(':');
			// A version Tag is the server Tag plus ":" plus a directory name. The first four
			// fields rebuild the server Tag, which assumes a host string of exactly four
			// ':'-separated parts, leaving the directory name in param[4].
			string strVersion = param[0] + ":" + param[1] + ":" + param[2] + ":" + param[3];

			if(ServerIsRun(strVersion))
			{
				MessageBox.Show("请先关闭服务器再启动", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			//MCD_server3.0.0.374_13128
			string strVer = param[4].Substring("MCD_server".Length);
			string[] param1 = strVer.Split('_');
			//1)提示用户操作
			txtInfo.Text += "正在启动远程服务器上的版本" + item.Text + "，请稍等...\r\n";
			
			string strResFilename = "MCD_server" + param1[0] + "_" + param1[1] + ".rar";
			// Starts the chosen version on every checked server, not only the one whose
			// directories were listed.
			foreach (ListViewItem row in listView_Server.CheckedItems) 
			{				
				bool bSuc = pSSHClientOperator.StartServer((string)row.Tag, m_projectdir, strResFilename);
				if(bSuc)
				{
					txtInfo.Text += "启动远程服务器版本" + strVer + "成功!\r\n";
				}
				else
				{
					txtInfo.Text += "启动远程服务器" +strVer + "失败!\r\n";
				}
			}			
			txtInfo.Text += "启动远程服务器完毕!\r\n";
		}
		
		/// <summary>
		/// Tag of the server whose directories are currently listed, so repeated select and
		/// deselect events for the same row do not re-list.
		/// </summary>
		string strOldItem;
		
		//快速关闭服务器
		private void btnFastShutdown_Click(object sender, EventArgs e)
		{
			//0)是否检测
			if(listView_Server.CheckedItems.Count <= 0)
			{
				MessageBox.Show("请先选择要关闭的服务器", "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			//1)提示用户操作
			txtInfo.Text += "正在关闭远程服务器，请稍等...\r\n";
			//2)关闭服务器
			foreach (ListViewItem item in listView_Server.CheckedItems) 
			{
				string strOne = (string)item.Tag;
				// Like btn_shutdown_server_Click, but calls FastShutDownServer; the result is
				// likewise left to the poller.
				pSSHClientOperator.FastShutDownServer(strOne);
			}
			txtInfo.Text += "请注意服务器组中的服务器状态是否关闭结束!\r\n";		
		}
		
		/// <summary>
		/// ItemSelectionChanged fires for deselection as well as selection. The strOldItem check
		/// stops both from repeating the SFTP listing.
		/// </summary>
		private void listView_Server_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			ListViewItem item = e.Item;
			string strTag = (string)item.Tag;
			if(strOldItem != strTag)
			{
				listView_version.Items.Clear();
				strOldItem = strTag;
				
				// A synchronous SFTP listing on the UI thread. On null, the version list stays
				// cleared, but strOldItem is already updated, so the same server is not retried
				// until another is selected.
				IEnumerable<Renci.SshNet.Sftp.SftpFile> sftpFiles = pSSHClientOperator.ListFiles(strTag);
				if(sftpFiles == null)
				{
					return;
				}
				
				listView_version.BeginUpdate();
				foreach (Renci.SshNet.Sftp.SftpFile sftpFile in sftpFiles) 
				{
					if(sftpFile.IsDirectory)
					{
						// Only directories other than "." and ".." become version rows; plain
						// files are ignored.
						if(sftpFile.Name == "." || sftpFile.Name == "..")
						{
							continue;
						}
						string strVersion = sftpFile.Name;
						
						ListViewItem row = new ListViewItem();
						row.Tag = strTag + ":" + strVersion;
						row.Text = strVersion;
						listView_version.Items.Add(row);
					}
				}
				
				listView_version.EndUpdate();
			}
		}
						
		private void btnClear_Click(object sender, EventArgs e)
		{
			txtInfo.Text = "";
		}

		int nVersionIndex = -1;		
		/// <summary>
		/// Unchecks every row and then checks the row from the event, so after any selection change
		/// exactly that one version is checked.
		/// </summary>
		private void listView_version_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
		{
			ListViewItem item = e.Item;
			int nIndex = item.Index;
			if(nVersionIndex != nIndex)
			{
				for (int i=0; i<listView_version.Items.Count; i++)
				{
					ListViewItem iitem = listView_version.Items[i];
					iitem.Checked = false;
				}
				listView_version.Items[nIndex].Checked = true;
			}
		}
		
		/// <summary>
		/// Matches the whole host string against each row's Tag. The answer reflects the last poll,
		/// so it can be up to one pass out of date.
		/// </summary>
		private bool ServerIsRun(string strTag)
		{
			//检查服务器组中的字
			for(int i=0; i<listView_Server.Items.Count; i++)
			{
				ListViewItem item = listView_Server.Items[i];
				if((string)item.Tag == strTag)
				{
					if(item.SubItems[1].Text == "运行中")
					{
						return true;
					}
				}
			}
			
			return false;
		}

		private void listView_version_MouseDown(object sender, MouseEventArgs e)
		{
			
		}
		
		private void btnA_Click(object sender, EventArgs e)
		{
			txtInfo.Text += "正在方案A打包工程文件，请稍等...\r\n";
            // On failure, this script path is shown in the message box instead of the exception
            // text.
            string errorstr = strPackageWorkDir + "\\tools_package_a.bat";
			Process pPackage = new Process();
			try
			{				
                pPackage.StartInfo.FileName = strPackageWorkDir + "\\tools_package_a.bat";
                pPackage.StartInfo.CreateNoWindow = false;
                pPackage.StartInfo.UseShellExecute = true;
                pPackage.StartInfo.WorkingDirectory = strPackageWorkDir;
                pPackage.StartInfo.Arguments = PROJECT_VERSION + " " + SVN_NUMBER;
                pPackage.Start();				
				pPackage.WaitForExit();			
			}
			catch(Exception err)
			{
				txtInfo.Text += "打包方案A工程文件失败!\r\n";
				MessageBox.Show(errorstr, "执行失败：", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			txtInfo.Text += "打包方案A工程文件成功!\r\n";
		}
		
		/// <summary>
		/// Same flow as btnPackage_Click, using tools_package_b.bat.
		/// </summary>
		private void btnB_Click(object sender, EventArgs e)
		{
			txtInfo.Text += "正在方案B打包工程文件，请稍等...\r\n";
			Process pPackage = new Process();
			try
			{
				pPackage.StartInfo.FileName = strPackageWorkDir + "\\tools_package_b.bat";
				pPackage.StartInfo.CreateNoWindow =false;
				pPackage.StartInfo.UseShellExecute = true;
				pPackage.StartInfo.WorkingDirectory = strPackageWorkDir;
				pPackage.StartInfo.Arguments = PROJECT_VERSION + " " + SVN_NUMBER;
				pPackage.Start();
				pPackage.WaitForExit();
			}
			catch(Exception err)
			{
				txtInfo.Text += "打包方案B工程文件失败!\r\n";
				MessageBox.Show(err.Message, "执行失败：", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			txtInfo.Text += "打包方案B工程文件成功!\r\n";
		}
		
		private System.ComponentModel.IContainer components = null;
		
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Builds the layout and wires every handler. Both list views have checkboxes, and the
		/// version list disallows multi-select.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.button_CleanTemp = new System.Windows.Forms.Button();
			this.checkBox_OpenMonitor = new System.Windows.Forms.CheckBox();
			this.button_Distribute = new System.Windows.Forms.Button();
			this.btnCompilePrj = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.comboBox_Config = new System.Windows.Forms.ComboBox();
			this.comboBox_OperatorType = new System.Windows.Forms.ComboBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.btnFastShutdown = new System.Windows.Forms.Button();
			this.btnPackage = new System.Windows.Forms.Button();
			this.btnStartServer = new System.Windows.Forms.Button();
			this.btn_shutdown_server = new System.Windows.Forms.Button();
			this.button_ConfigFile = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.listView_Server = new System.Windows.Forms.ListView();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.txtInfo = new System.Windows.Forms.TextBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.listView_version = new System.Windows.Forms.ListView();
			this.btnClear = new System.Windows.Forms.Button();
			this.btnB = new System.Windows.Forms.Button();
			this.btnA = new System.Windows.Forms.Button();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_CleanTemp
			// 
			this.button_CleanTemp.Location = new System.Drawing.Point(17, 153);
			this.button_CleanTemp.Name = "button_CleanTemp";
			this.button_CleanTemp.Size = new System.Drawing.Size(229, 24);
			this.button_CleanTemp.TabIndex = 27;
			this.button_CleanTemp.Text = "清空Temp";
			this.button_CleanTemp.UseVisualStyleBackColor = true;
			this.button_CleanTemp.Click += new System.EventHandler(this.button_CleanTemp_Click);
			// 
			// checkBox_OpenMonitor
			// 
			this.checkBox_OpenMonitor.AutoSize = true;
			this.checkBox_OpenMonitor.Checked = true;
			this.checkBox_OpenMonitor.CheckState = System.Windows.Forms.CheckState.Checked;
			this.checkBox_OpenMonitor.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.checkBox_OpenMonitor.Location = new System.Drawing.Point(24, 121);
			this.checkBox_OpenMonitor.Name = "checkBox_OpenMonitor";
			this.checkBox_OpenMonitor.Size = new System.Drawing.Size(161, 18);
			this.checkBox_OpenMonitor.TabIndex = 25;
			this.checkBox_OpenMonitor.Text = "显示联合编译进度条";
			this.checkBox_OpenMonitor.UseVisualStyleBackColor = true;
			// 
			// button_Distribute
			// 
			this.button_Distribute.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_Distribute.Location = new System.Drawing.Point(17, 368);
			this.button_Distribute.Name = "button_Distribute";
			this.button_Distribute.Size = new System.Drawing.Size(229, 24);
			this.button_Distribute.TabIndex = 26;
			this.button_Distribute.Text = "发布版本";
			this.button_Distribute.UseVisualStyleBackColor = true;
			this.button_Distribute.Click += new System.EventHandler(this.button_Distribute_Click);
			// 
			// btnCompilePrj
			// 
			this.btnCompilePrj.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnCompilePrj.Location = new System.Drawing.Point(17, 185);
			this.btnCompilePrj.Name = "btnCompilePrj";
			this.btnCompilePrj.Size = new System.Drawing.Size(229, 28);
			this.btnCompilePrj.TabIndex = 23;
			this.btnCompilePrj.Text = "编译工程";
			this.btnCompilePrj.UseVisualStyleBackColor = true;
			this.btnCompilePrj.Click += new System.EventHandler(this.btnCompilePrj_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.label2.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label2.Location = new System.Drawing.Point(19, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(52, 14);
			this.label2.TabIndex = 28;
			this.label2.Text = "配置：";
			// 
			// comboBox_Config
			// 
			this.comboBox_Config.FormattingEnabled = true;
			this.comboBox_Config.Location = new System.Drawing.Point(113, 24);
			this.comboBox_Config.Name = "comboBox_Config";
			this.comboBox_Config.Size = new System.Drawing.Size(140, 24);
			this.comboBox_Config.TabIndex = 29;
			this.comboBox_Config.Text = "请选择...";
			this.comboBox_Config.SelectedIndexChanged += new System.EventHandler(this.comboBox_Config_SelectedIndexChanged);
			// 
			// comboBox_OperatorType
			// 
			this.comboBox_OperatorType.FormattingEnabled = true;
			this.comboBox_OperatorType.Items.AddRange(new object[] {
			"Build",
			"Clean"});
			this.comboBox_OperatorType.Location = new System.Drawing.Point(113, 73);
			this.comboBox_OperatorType.Name = "comboBox_OperatorType";
			this.comboBox_OperatorType.Size = new System.Drawing.Size(140, 24);
			this.comboBox_OperatorType.TabIndex = 31;
			this.comboBox_OperatorType.Text = "请选择...";
			this.comboBox_OperatorType.SelectedIndexChanged += new System.EventHandler(this.comboBox_OperatorType_SelectedIndexChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("SimSun", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
			this.label3.Location = new System.Drawing.Point(19, 76);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(82, 14);
			this.label3.TabIndex = 30;
			this.label3.Text = "操作类型：";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.btnA);
			this.groupBox1.Controls.Add(this.btnB);
			this.groupBox1.Controls.Add(this.btnFastShutdown);
			this.groupBox1.Controls.Add(this.btnPackage);
			this.groupBox1.Controls.Add(this.btnStartServer);
			this.groupBox1.Controls.Add(this.btn_shutdown_server);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.button_ConfigFile);
			this.groupBox1.Controls.Add(this.comboBox_Config);
			this.groupBox1.Controls.Add(this.btnCompilePrj);
			this.groupBox1.Controls.Add(this.comboBox_OperatorType);
			this.groupBox1.Controls.Add(this.button_Distribute);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.checkBox_OpenMonitor);
			this.groupBox1.Controls.Add(this.button_CleanTemp);
			this.groupBox1.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
			this.groupBox1.Location = new System.Drawing.Point(12, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 542);
			this.groupBox1.TabIndex = 32;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "编译功能";
			// 
			// btnFastShutdown
			// 
			this.btnFastShutdown.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnFastShutdown.Location = new System.Drawing.Point(17, 334);
			this.btnFastShutdown.Name = "btnFastShutdown";
			this.btnFastShutdown.Size = new System.Drawing.Size(229, 28);
			this.btnFastShutdown.TabIndex = 37;
			this.btnFastShutdown.Text = "快速关闭服务器";
			this.btnFastShutdown.UseVisualStyleBackColor = true;
			this.btnFastShutdown.Click += new System.EventHandler(this.btnFastShutdown_Click);
			// 
			// btnPackage
			// 
			this.btnPackage.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnPackage.Location = new System.Drawing.Point(17, 253);
			this.btnPackage.Name = "btnPackage";
			this.btnPackage.Size = new System.Drawing.Size(229, 24);
			this.btnPackage.TabIndex = 36;
			this.btnPackage.Text = "打包程序";
			this.btnPackage.UseVisualStyleBackColor = true;
			this.btnPackage.Click += new System.EventHandler(this.btnPackage_Click);
			// 
			// btnStartServer
			// 
			this.btnStartServer.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnStartServer.Location = new System.Drawing.Point(17, 398);
			this.btnStartServer.Name = "btnStartServer";
			this.btnStartServer.Size = new System.Drawing.Size(229, 24);
			this.btnStartServer.TabIndex = 35;
			this.btnStartServer.Text = "启动服务器";
			this.btnStartServer.UseVisualStyleBackColor = true;
			this.btnStartServer.Click += new System.EventHandler(this.btnStartServer_Click);
			// 
			// btn_shutdown_server
			// 
			this.btn_shutdown_server.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btn_shutdown_server.Location = new System.Drawing.Point(17, 300);
			this.btn_shutdown_server.Name = "btn_shutdown_server";
			this.btn_shutdown_server.Size = new System.Drawing.Size(229, 28);
			this.btn_shutdown_server.TabIndex = 34;
			this.btn_shutdown_server.Text = "关闭服务器";
			this.btn_shutdown_server.UseVisualStyleBackColor = true;
			this.btn_shutdown_server.Click += new System.EventHandler(this.btn_shutdown_server_Click);
			// 
			// button_ConfigFile
			// 
			this.button_ConfigFile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.button_ConfigFile.Location = new System.Drawing.Point(17, 219);
			this.button_ConfigFile.Name = "button_ConfigFile";
			this.button_ConfigFile.Size = new System.Drawing.Size(229, 28);
			this.button_ConfigFile.TabIndex = 24;
			this.button_ConfigFile.Text = "配置文件";
			this.button_ConfigFile.UseVisualStyleBackColor = true;
			this.button_ConfigFile.Click += new System.EventHandler(this.button_ConfigFile_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.listView_Server);
			this.groupBox2.Font = new System.Drawing.Font("SimSun", 12F, System.Drawing.FontStyle.Bold);
			this.groupBox2.Location = new System.Drawing.Point(298, 12);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(277, 542);
			this.groupBox2.TabIndex = 33;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "服务器组";
			// 
			// listView_Server
			// 
			this.listView_Server.CheckBoxes = true;
			this.listView_Server.FullRowSelect = true;
			this.listView_Server.GridLines = true;
			this.listView_Server.Location = new System.Drawing.Point(6, 18);
			this.listView_Server.Name = "listView_Server";
			this.listView_Server.Size = new System.Drawing.Size(261, 518);
			this.listView_Server.TabIndex = 0;
			this.listView_Server.UseCompatibleStateImageBehavior = false;
			this.listView_Server.View = System.Windows.Forms.View.Details;
			this.listView_Server.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_Server_ItemSelectionChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.txtInfo);
			this.groupBox3.Font = new System.Drawing.Font("SimSun", 11F, System.Drawing.FontStyle.Bold);
			this.groupBox3.Location = new System.Drawing.Point(12, 572);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(845, 181);
			this.groupBox3.TabIndex = 34;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "信息";
			// 
			// txtInfo
			// 
			this.txtInfo.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.txtInfo.Location = new System.Drawing.Point(7, 23);
			this.txtInfo.Multiline = true;
			this.txtInfo.Name = "txtInfo";
			this.txtInfo.ReadOnly = true;
			this.txtInfo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtInfo.Size = new System.Drawing.Size(832, 193);
			this.txtInfo.TabIndex = 0;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.listView_version);
			this.groupBox4.Font = new System.Drawing.Font("SimSun", 11F, System.Drawing.FontStyle.Bold);
			this.groupBox4.Location = new System.Drawing.Point(581, 12);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(270, 542);
			this.groupBox4.TabIndex = 35;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "版本列表";
			// 
			// listView_version
			// 
			this.listView_version.CheckBoxes = true;
			this.listView_version.FullRowSelect = true;
			this.listView_version.GridLines = true;
			this.listView_version.Location = new System.Drawing.Point(3, 18);
			this.listView_version.MultiSelect = false;
			this.listView_version.Name = "listView_version";
			this.listView_version.Size = new System.Drawing.Size(264, 518);
			this.listView_version.TabIndex = 2;
			this.listView_version.UseCompatibleStateImageBehavior = false;
			this.listView_version.View = System.Windows.Forms.View.Details;
			this.listView_version.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.listView_version_ItemSelectionChanged);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(760, 754);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(97, 39);
			this.btnClear.TabIndex = 36;
			this.btnClear.Text = "清除";
			this.btnClear.UseVisualStyleBackColor = true;
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// btnB
			// 
			this.btnB.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnB.Location = new System.Drawing.Point(17, 481);
			this.btnB.Name = "btnB";
			this.btnB.Size = new System.Drawing.Size(229, 24);
			this.btnB.TabIndex = 38;
			this.btnB.Text = "打包B方案程序";
			this.btnB.UseVisualStyleBackColor = true;
			this.btnB.Click += new System.EventHandler(this.btnB_Click);
			// 
			// btnA
			// 
			this.btnA.Cursor = System.Windows.Forms.Cursors.Hand;
			this.btnA.Location = new System.Drawing.Point(17, 451);
			this.btnA.Name = "btnA";
			this.btnA.Size = new System.Drawing.Size(229, 24);
			this.btnA.TabIndex = 39;
			this.btnA.Text = "打包A方案程序";
			this.btnA.UseVisualStyleBackColor = true;
			this.btnA.Click += new System.EventHandler(this.btnA_Click);
			// 
			// MainForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.ClientSize = new System.Drawing.Size(858, 831);
			this.Controls.Add(this.btnClear);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Font = new System.Drawing.Font("SimSun", 11F);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "MainForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "版本发布工具";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		
		private System.Windows.Forms.Button button_CleanTemp;
		private System.Windows.Forms.CheckBox checkBox_OpenMonitor;
		private System.Windows.Forms.Button button_Distribute;
		private System.Windows.Forms.Button btnCompilePrj;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox comboBox_Config;
		private System.Windows.Forms.ComboBox comboBox_OperatorType;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Button button_ConfigFile;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.Button btn_shutdown_server;
		private System.Windows.Forms.Button btnStartServer;
		private System.Windows.Forms.Button btnPackage;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.TextBox txtInfo;
		private System.Windows.Forms.Button btnFastShutdown;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.ListView listView_version;
		private System.Windows.Forms.ListView listView_Server;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.Button btnA;
		private System.Windows.Forms.Button btnB;
	}
}
