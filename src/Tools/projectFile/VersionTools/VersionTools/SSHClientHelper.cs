/*
 * Drives a remote server over SSH.NET: each public method splits a colon-separated
 * "host:port:user:password" string, opens its own SshClient and/or SftpClient, does one job, and
 * disconnects in finally. Commands are fixed batch scripts under /usr/bin. SendCommand judges
 * their success by scanning the script's text output for an expected marker such as "exit /B 0",
 * not by reading an exit status. Uploading pushes a local release file into the remote work
 * directory and then runs a script on it, while listing reads a fixed remote server directory. No
 * connection is kept between calls, so the methods do not depend on each other's order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Renci.SshNet;
using Renci.SshNet.Common;
using Renci.SshNet.Sftp;
using System.IO;

namespace VersionTools
{
    /// <summary>
    /// 该类用于实现，到服务器执行命令，传送文件
    /// </summary>
    public class SSHClientHelper
    {
        /// <summary>
        /// Remote target directory in Cygwin path form; the trailing slash lets a bare file name be
        /// appended directly, so "pkg.zip" lands at .../workdir/pkg.zip.
        /// </summary>
        private string m_remote_workdir = @"/cygdrive/d/FtpRoot/workdir/";
        private static Action<ulong> m_uploadCallback = null;

        /// <summary>
        /// 远程执行命令
        /// </summary>
        /// <param name="sshClient">SSH客户端</param>
        /// <param name="strCommand">远程命令</param>
        /// <returns>执行成功返回True,否则返回False</returns>
        private bool SendCommand(SshClient SSHClient, string strCommand, string strCmp)
        {
            // Starts the command asynchronously, echoes output while it runs, and reports whether
            // strCmp appeared anywhere in it; once found, bFound stays true. An empty strCmp
            // always matches because IndexOf of an empty string returns 0.
            Console.WriteLine("executing command: '" + strCommand + "' please wait...");
            SshCommand cmdBatch = SSHClient.CreateCommand(strCommand);
            IAsyncResult Result = cmdBatch.BeginExecute();
            StreamReader outSR = new StreamReader(cmdBatch.OutputStream);
            bool bFound = false;

            // Polls until the remote command finishes, printing output as it arrives so
            // long-running scripts show progress on the console.
            while (!Result.IsCompleted)
            {
                var szOut = outSR.ReadToEnd();
                // get read buffer result
                if (!string.IsNullOrEmpty(szOut))
                {
                    int cmpIndex = szOut.IndexOf(strCmp);
                    if (!bFound && cmpIndex >= 0)
                    {
                        bFound = true;
                    }

                    // print normal info
                    Console.Write(szOut);
                }
            }

            // end execute
            if (cmdBatch.EndExecute(Result).IndexOf(strCmp) >= 0)
            {
                // EndExecute returns the command's result text, so a marker that was not seen
                // during the streaming reads is still caught here.
                bFound = true;
            }
            // Printed whether or not the marker was found; only the return value carries the
            // outcome.
            Console.WriteLine("execute command succeeded!");
            return bFound;
        }

        /// <summary>
        /// 将参数包装为安全的 shell 单引号参数
        /// </summary>
        private static string QuoteArg(string value)
        {
            // A null value still becomes an empty quoted argument, so the script keeps the same
            // number of positional arguments.
            if (value == null)
            {
                return "''";
            }
            // Each embedded quote becomes '\'' (close, escaped quote, reopen), so it's turns into
            // 'it'\''s' and the shell sees one literal word.
            return "'" + value.Replace("'", "'\\''") + "'";
        }

        private void UploadFile(SftpClient sftp, string localFileName, string remoteFileName)
        {
            Console.WriteLine("upload file: '" + localFileName + "' please wait...");
            // The local stream is disposed even if the upload or the permission change throws; the
            // exception itself goes to the caller's catch.
            using (var fs = File.OpenRead(localFileName))
            {
                // true allows overwriting an existing remote file of the same name.
                sftp.UploadFile(fs, remoteFileName, true);
                sftp.ChangePermissions(remoteFileName, 755);
            }
            Console.WriteLine("file upload succeeded!");
        }

        private void DownloadFile(SftpClient sftp, string localFileName, string remoteFileName)
        {
            Console.WriteLine("downloading file: '" + remoteFileName + "' please wait...");
            // Permissions are changed on the remote file before the transfer, so a missing remote
            // file fails here before any local file is created.
            sftp.ChangePermissions(remoteFileName, 755);
            // File.Create truncates an existing local file of the same name.
            using (var fs = File.Create(localFileName))
            {
                // The callback receives the running total of bytes transferred so far and prints
                // it.
                sftp.DownloadFile(remoteFileName, fs, (byteCount) =>
                {
                    Console.WriteLine("have download {0} bytes", byteCount);
                });
            }
            Console.WriteLine("dowload file succeeded!");
        }

        /// <summary>
        /// 查询服务器命令
        /// </summary>
        /// <param name="strConn">连接字符</param>
        /// <returns> 0 - 正常	1 - 卡住  2 - 错误（包括子进程）</returns>
        public int QueryServer(string strConn)
        {
            SshClient SSHClient = null;
            try
            {
                // Expects "host:port:user:password"; fewer than four parts or a non-numeric port
                // throws and is reported as 2, and parts after the fourth are ignored.
                string[] strsConn = strConn.Split(':');
                SSHClient = new SshClient(strsConn[0], int.Parse(strsConn[1]), strsConn[2], strsConn[3]);
                SSHClient.Connect();

                string Command = "/usr/bin/queryserver.bat";

                // 0 when the script's output contains the success marker, 1 when it finished
                // without it.
                bool bResult = SendCommand(SSHClient, Command, "exit /B 0");
                return (bResult ? 0 : 1);
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return 2;
            }
            finally
            {
                // Disconnects only a session that actually connected; this runs after the return
                // value above has been computed.
                if (SSHClient != null && SSHClient.IsConnected)
                {
                    SSHClient.Disconnect();
                }
            }
        }


        /// <summary>
        /// 关闭服务器命令
        /// </summary>
        /// <param name="strConn">连接字符</param>
        /// <returns></returns>
        public bool ShutDownServer(string strConn)
        {
            SshClient SSHClient = null;
            try
            {
                string[] strsConn = strConn.Split(':');
                SSHClient = new SshClient(strsConn[0], int.Parse(strsConn[1]), strsConn[2], strsConn[3]);
                SSHClient.Connect();

                string Command = "/usr/bin/shutdown.bat";

                // Unlike the other scripts, this one counts as successful only when its output
                // contains "exit /B 128".
                if (!SendCommand(SSHClient, Command, "exit /B 128"))
                {
                    Console.WriteLine("shutdown remote server failed!");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                if (SSHClient != null && SSHClient.IsConnected)
                {
                    SSHClient.Disconnect();
                }
            }
            // Reached only when the try block completed without returning false.
            return true;
        }

        /// <summary>
        /// |粗暴|关闭服务器命令
        /// </summary>
        /// <param name="strConn">连接字符</param>
        /// <returns></returns>
        public bool FastShutDownServer(string strConn)
        {
            SshClient SSHClient = null;
            try
            {
                string[] strsConn = strConn.Split(':');
                SSHClient = new SshClient(strsConn[0], int.Parse(strsConn[1]), strsConn[2], strsConn[3]);
                SSHClient.Connect();

                // Same flow as ShutDownServer but with a different script and the marker "exit /B
                // 0".
                string Command = "/usr/bin/shutdown2.bat";

                if (!SendCommand(SSHClient, Command, "exit /B 0"))
                {
                    Console.WriteLine("shutdown remote server failed!");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                if (SSHClient != null && SSHClient.IsConnected)
                {
                    SSHClient.Disconnect();
                }
            }
            return true;
        }

        /// <summary>
        /// 上传服务器文件命令(C#) 
        /// </summary>
        /// <param name="strConn">连接字符</param>
        /// <returns></returns>
        public bool UploadFile(string strConn, string localWorkDir, string upload_fileName)
        {
            SftpClient SFTPClient = null;
            SshClient SSHClient = null;

            try
            {
                // Both clients use the same host, port and credentials; SFTP moves the file and
                // SSH runs the script afterwards.
                string[] strsConn = strConn.Split(':');

                // connect to ssh
                SSHClient = new SshClient(strsConn[0], int.Parse(strsConn[1]), strsConn[2], strsConn[3]);
                SSHClient.Connect();

                // connect to sftp
                SFTPClient = new SftpClient(strsConn[0], int.Parse(strsConn[1]), strsConn[2], strsConn[3]);
                SFTPClient.Connect();

                // upload file
                string localTempDir = localWorkDir + "\\Tools\\Release_Tools\\";
                // For localWorkDir "C:\work" and "pkg.zip" the source is
                // C:\work\Tools\Release_Tools\pkg.zip.
                string src_fileName = localTempDir + upload_fileName;
                string dst_fileName = m_remote_workdir + upload_fileName;

                // A failed upload throws and skips the script, so the catch returns false.
                UploadFile(SFTPClient, src_fileName, dst_fileName);

                // execute command
                string Command = string.Format("/usr/bin/decompress.bat {0} {1}",
                    QuoteArg(upload_fileName), QuoteArg(Path.GetFileNameWithoutExtension(upload_fileName)));
                // The script gets the archive name and its name without extension, for example
                // 'pkg.zip' 'pkg'; the result is true only if its output contains "exit /B 0".
                return SendCommand(SSHClient, Command, "exit /B 0");
            }
            catch (Exception err)
            {
                Console.WriteLine(err.Message);
                return false;
            }
            finally
            {
                // SFTP is closed first, then SSH, and each only if it actually connected.
                if (SFTPClient != null && SFTPClient.IsConnected)
                {
                    SFTPClient.Disconnect();
                }

                if (SSHClient != null && SSHClient.IsConnected)
                {
                    SSHClient.Disconnect();
                }
            }
        }


        /// <summary>
        /// 启动服务命令
        /// </summary>
        /// <param name="strConn">连接字符</param>
        /// <returns></returns>
        public bool StartServer(string strConn, string localWorkDir, string upload_fileName)
        {
            SshClient SSHClient = null;
            try
            {
                string[] strsConn = strConn.Split(':');
                SSHClient = new SshClient(strsConn[0], int.Parse(strsConn[1]), strsConn[2], strsConn[3]);
                SSHClient.Connect();

                // execute command from background start server
                string Command = string.Format("/usr/bin/startserver2.bat {0}",
                             QuoteArg(Path.GetFileNameWithoutExtension(upload_fileName)));

                // The script receives only the base name, so "pkg.zip" is passed as 'pkg'.
                if(!SendCommand(SSHClient, Command, "exit /B 0"))
                {
                    Console.WriteLine("shutdown remote server failed!");
                    return false;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
                return false;
            }
            finally
            {
                if (SSHClient != null && SSHClient.IsConnected)
                {
                    SSHClient.Disconnect();
                }
            }
            return true;
        }

        /// <summary>
        /// 获取服务器目录文件命令
        /// </summary>
        /// <param name="strConn">连接字符</param>
        /// <returns></returns>
        public IEnumerable<SftpFile> ListFiles(string strConn)
        {
            SftpClient SFTPClient = null;
            try
            {
                string[] strsConn = strConn.Split(':');
                SFTPClient = new SftpClient(strsConn[0], int.Parse(strsConn[1]), strsConn[2], strsConn[3]);
                SFTPClient.Connect();
                // Lists a fixed server directory, not the upload work directory.
                IEnumerable<SftpFile> sfList = SFTPClient.ListDirectory(@"/cygdrive/d/MCD/Server");
                return sfList;
            }
            catch (Exception ex)
            {
                // Errors go to a message box instead of the console, and the method then returns
                // null, so callers must handle a null result.
                MessageBox.Show(ex.Message, "注意", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                if (SFTPClient != null && SFTPClient.IsConnected)
                {
                    SFTPClient.Disconnect();
                }
            }

            return null;
        }
    }
}
