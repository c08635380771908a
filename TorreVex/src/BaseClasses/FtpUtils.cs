using MjLib;
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.IO;
using FluentFTP;
// FluentFTP 33 names the Upload mode enum FtpRemoteExists (FtpExists is the old name this file was written with).
using FtpExists = FluentFTP.FtpRemoteExists;

namespace TorreVex.BaseClasses
{
    /// <summary>
    /// Holds one server's connection settings. Every public operation opens and closes its own
    /// request, so methods can be called in any order once the object is constructed.
    /// </summary>
    class FtpUtils
    {
        /// <summary>
        /// Raised by both FtpWebRequest transfers with the transfer size in whole kilobytes (bytes
        /// / 1024, integer division), before any data moves.
        /// </summary>
        public event FTPDownloadTotalSizeHandle ftpDNTotalSizeEvt;
        /// <summary>
        /// Raised during both FtpWebRequest transfers with the fixed value 300, about once every
        /// 301 chunks of up to 1024 bytes, not with a byte count.
        /// </summary>
        public event FTPDownloadReceivedSizeHandle ftpDNRcvSizeEvt;
        /// <summary>
        /// Raised once at the end of Download and both Upload overloads: true on success, false on
        /// failure. The FluentFTP Upload does not raise it when the connection is not established.
        /// </summary>
        public event FTPDownloadFinished ftpDNFinishEvt;

        string ftpServerIP;
        string ftpUserID;
        string ftpPassword;
        /// <summary>
        /// Kept as a string so it can be concatenated into URIs. Only the FluentFTP Upload parses
        /// it, with int.Parse.
        /// </summary>
        string ftpPort;
        /// <summary>
        /// Decoding for listing and reply text in every FtpWebRequest method. The FluentFTP Upload
        /// takes its own encoding argument instead.
        /// </summary>
        Encoding ftpEncoding;
        /// <summary>
        /// Set to true in the constructor and never changed here, so every request that copies it
        /// uses passive mode.
        /// </summary>
        bool usePassive;

        /// <summary>
        /// Settings are stored as given without validation. Only GetRequest_NoService checks them
        /// for empty strings.
        /// </summary>
        public FtpUtils(string ip, string id, string pw, string port)
        {
            ftpServerIP = ip;
            ftpUserID = id;
            ftpPassword = pw;
            ftpPort = port;

            usePassive = true;
            
            // Both config values go through int.Parse, so a non-numeric setting throws
            // FormatException from the constructor. With the defaults of "1", the outer branch
            // selects UTF-8.
            if(int.Parse(GVar.ConfigDB.GetValue("MJ_FTP서버사용", "1"))==1)
            {
                //2019-05-31 외부서버FTP는 utf-8 적용
                ftpEncoding = Encoding.GetEncoding("UTF-8"); //utf-8
            }
            else
            {
                //2019-06-01 사용자FTP에서는 euc-kr이 적용
                if (int.Parse(GVar.ConfigDB.GetValue("사용자FTP_인코딩", "1"))==1)
                {
                    // Reached only when the first setting is not 1 and the second one is 1. Every
                    // other combination ends in UTF-8.
                    ftpEncoding = Encoding.GetEncoding("euc-kr"); //euc-kr
                }
                else
                {
                    ftpEncoding = Encoding.GetEncoding("UTF-8");
                }
            }
        }

        /// <summary>
        /// 서버 경로의 목록을 요청하여 응답이 있는지 확인한다.
        /// [파일 목록이 필요시]는 GetFileList()를 사용
        /// </summary>
        /// <param name="subFolder"></param>
        /// <param name="returnReason"></param>
        /// <returns></returns>
        public bool GetRequest(string subFolder, ref string returnReason)
        {
            // Lines are gathered only to learn whether the listing was empty. The text itself is
            // never returned.
            StringBuilder result = new StringBuilder();

            try
            {
                // 파일 목록을 가져옵니다.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + subFolder));
                // The request asks for a name-only listing (NLST) of subFolder. An empty subFolder
                // lists the login directory.
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                request.Method = WebRequestMethods.Ftp.ListDirectory;

                // A missing path or a refused login surfaces as an exception from GetResponse,
                // which the catch turns into false with the exception message.
                WebResponse response = request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), ftpEncoding);

                string line = reader.ReadLine();
                while (line != null)
                {
                    result.Append(line);
                    result.Append("\n");
                    line = reader.ReadLine();
                }

                // Both the reader and the response are closed only on the success path. An
                // exception skips these lines.
                reader.Close();
                response.Close();

                // remove the trailing '\n'
                if (result.ToString() == string.Empty)
                {
                    // A reachable path with no entries still counts as failure, marked by the
                    // fixed reason "service" instead of an exception message.
                    returnReason = "service";
                    return false;
                }
                else
                    result.Remove(result.ToString().LastIndexOf('\n'), 1);

                return true;
            }
            catch (Exception ex)
            {
                returnReason = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// A lighter reachability test than GetRequest: success depends only on the server
        /// answering the listing request, so an empty directory returns true.
        /// </summary>
        public bool GetRequest_NoService(string sRemot, ref string returnReason)
        {
            // Any empty setting fails at once with a fixed message and makes no network call. A
            // null setting does not match "" and passes this check.
            if (ftpServerIP == "" || ftpUserID == "" || ftpPassword == "" || ftpPort == "")
            {
                returnReason = "FTP 서버에 연결되지 않았습니다.";
                return false;
            }

            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + sRemot));
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                // 20000 ms limit for the request. When it expires, the exception message goes into
                // returnReason.
                request.Timeout = 20000;

                // The reply body is never read. Closing the response is enough once GetResponse
                // has succeeded.
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                response.Close();
                return true;
            }
            catch (Exception ex)
            {
                returnReason = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Decides whether ftpFilePath names a file by requesting a detailed (LIST) listing of that
        /// path and looking for a non-directory entry with the same name. Failure to get a listing
        /// returns false.
        /// </summary>
        public bool IsFTPFileExsit(string ftpFilePath)
        {
            bool retVal = false;
            // Only the last path segment is compared, e.g. "in/sub/a.txt" gives "a.txt".
            string fileName = GetFileName(ftpFilePath);
            StringBuilder result = new StringBuilder();

            // Unlike the later request steps, creating the URI is outside the try, so a malformed
            // path throws to the caller instead of returning false.
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + ftpFilePath));
            request.UseBinary = true;
            request.UsePassive = usePassive;
            request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
            request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;

            FtpWebResponse response = null;
            string returned = string.Empty;

            try
            {
                response = request.GetResponse() as FtpWebResponse;
                if (response != null)
                {
                    // The whole reply is read at once. The reader is not closed separately, and
                    // closing the response in finally ends the exchange.
                    returned = new StreamReader(response.GetResponseStream(), ftpEncoding).ReadToEnd();
                }
            }
            catch
            {
                return false;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
            }

            // Lines are split on Environment.NewLine, so each entry must end in the local newline
            // sequence to be separated.
            string[] data = returned.Split(new string[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
            string filename = string.Empty;

            foreach (string line in data)
            {
                // A Unix-style detail line splits on spaces into fields. Fields 0 to 7 are
                // permissions, link count, owner, group, size and three date/time fields.
                string[] findedData = line.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);

                // Lines whose permission field starts with 'd' are directories and are skipped. An
                // empty field list here would throw IndexOutOfRangeException, which is not caught.
                if (findedData[0][0] != 'd')
                {
                    filename = "";

                    for (int i = 0; i < findedData.Length; i++)
                    {
                        // Fields from index 8 onward form the name and are joined without spaces.
                        // For the name "my file.txt", fields "my" and "file.txt" give
                        // "myfile.txt".
                        if (i > 7)
                        {
                            filename += findedData[i];
                        }
                    }
                    // Spaces are also removed from the wanted name so the two sides can match.
                    // This means "myfile.txt" and "my file.txt" compare equal.
                    if (filename == fileName.Replace(" ", ""))
                    {
                        retVal = true;
                        break;
                    }
                }
            }

            return retVal;
        }

        /// <summary>
        /// Returns the last non-empty '/'-separated segment. Input with no segment, such as "" or
        /// "/", gives an empty array and throws IndexOutOfRangeException.
        /// </summary>
        private string GetFileName(string ftpFilePath)
        {
            string[] subStrings = ftpFilePath.Split(new string[] { "/" }, StringSplitOptions.RemoveEmptyEntries);
            return subStrings[subStrings.Length - 1];
        }

        private ICredentials GetCredentials()
        {
            return new NetworkCredential(ftpUserID, ftpPassword);
        }

        /// <summary>
        /// Uploads a local file with FtpWebRequest into folder, under its own name or under
        /// sNewFileName when that is given. It streams the file in 1 KB chunks, raises the progress
        /// events, and returns true once both streams are closed.
        /// </summary>
        public bool Upload(string folder, string filename, string sNewFileName = "", bool bShowErrMsg = true)
        {
            // create fileinfo for input file
            FileInfo finfo = new FileInfo(filename);

            // file path on ftp server
            string sFileStr = "ftp://" + ftpServerIP + ":" + ftpPort + "/" + folder + "/" + finfo.Name;
            Uri guri;
            // The empty-string default keeps the local file name. Any other value replaces the
            // whole remote file name, not just its extension.
            if (sNewFileName == "")
            {
                guri = new Uri(sFileStr);
            }
            else
            {
                guri = new Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + folder + "/" + sNewFileName);
            }
            
            // This request leaves UseBinary and UsePassive at the FtpWebRequest defaults instead
            // of copying usePassive.
            FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(guri);
            ftpWebRequest.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
            ftpWebRequest.Timeout = 20000;
            ftpWebRequest.Method = WebRequestMethods.Ftp.UploadFile;

            // read input file in filestream
            FileStream fs = null;

            // Request put stream
            Stream strm = null;

            try
            {
                fs = new FileStream(filename, FileMode.Open, FileAccess.Read);
                // The upload starts when the request stream is opened. Data sent before a later
                // failure may remain on the server.
                strm = ftpWebRequest.GetRequestStream();

                byte[] buffer = new byte[1024];
                // 파일크기를 전달한다. (단위 : Kb)
                long tsize = fs.Length / 1024;
                // Integer division, e.g. a 5000-byte file reports 4 and a 900-byte file reports 0.
                if (ftpDNTotalSizeEvt != null)
                    ftpDNTotalSizeEvt(tsize);
                int readcount = 0;
                while (true)
                {
                    // Read LIMIT(1024byte) at a time
                    int size = fs.Read(buffer, 0, buffer.Length);
                    // Read returns 0 only at end of file, which ends the loop. A zero-length file
                    // sends no data and still succeeds.
                    if (size == 0) break;

                    // Stream write
                    strm.Write(buffer, 0, size);

                    // 이미 보낸 량을 전달한다.
                    if (ftpDNRcvSizeEvt != null && readcount > 300)
                    {
                        // The counter is checked before it is incremented, so the first event
                        // comes on chunk 302 and later ones every 301 chunks. A 1000-chunk file
                        // raises it at chunks 302, 603 and 904, reporting 900 in total.
                        ftpDNRcvSizeEvt(300);
                        readcount = 0;
                    }
                    readcount++;
                }
                // stream close
                strm.Close();
                // input file close
                fs.Close();

                if (ftpDNFinishEvt != null)
                    ftpDNFinishEvt(true);

                return true;
            }
            catch (Exception ex)
            {
                // Cleanup closes whatever was opened before the failure. A second failure while
                // closing the request stream is ignored so the finish event and false result are
                // still delivered.
                if (fs != null) fs.Close();
                if (strm != null)
                {
                    try { strm.Close(); }
                    catch { }
                }
                // With bShowErrMsg false, the exception is dropped silently and the caller only
                // sees false.
                if (bShowErrMsg) GMod.ExceptionCommon(ex, true, "");
                if (ftpDNFinishEvt != null)
                    ftpDNFinishEvt(false);
                return false;
            }
        }

        /// <summary>
        /// Uploads with FluentFTP using the caller's encoding instead of ftpEncoding. It has no try
        /// block, so failures in Connect, UploadFile or int.Parse of the port reach the caller as
        /// exceptions.
        /// </summary>
        public bool Upload(string remoteSubDir , string localFilepath, Encoding enc)
        {
            FtpClient ftpClient = new FtpClient();
            ftpClient.Host = ftpServerIP;
            ftpClient.Port = int.Parse(ftpPort);
            ftpClient.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
            ftpClient.Encoding = enc;

            ftpClient.Connect();

            // When Connect returns without a connection, the method returns false without raising
            // the finish event or calling Disconnect.
            if (ftpClient.IsConnected)
            {
                //서버의 루트에 존재하는 파일의 경우는 remotepath앞에 "/"을 붙여줘야 한다.
                string remotepath = string.Empty;
                // An empty subdirectory gives a bare file name, which resolves against the
                // server's current directory after login.
                if(remoteSubDir == String.Empty)
                {
                    remotepath = Path.GetFileName(localFilepath);
                }
                else
                {
                    // Adds a leading '/' only when it is missing: "data" and "/data" both give
                    // "/data/a.txt" for local file "a.txt".
                    if (!remoteSubDir.StartsWith("/")) remotepath = "/";
                    remotepath = remotepath + remoteSubDir + "/" + Path.GetFileName(localFilepath);
                }
                
                // FtpExists.Skip leaves an existing remote file untouched. FtpVerify.Retry
                // re-uploads when verification after the transfer fails. Only an upload that was
                // made counts as true (a skipped file gives false).
                bool retVal = ftpClient.UploadFile(localFilepath, remotepath, FtpExists.Skip, false, FtpVerify.Retry) == FtpStatus.Success;
                // Disconnects before reporting, so event handlers run after the session has ended.
                ftpClient.Disconnect();
                if (ftpDNFinishEvt != null)
                    ftpDNFinishEvt(retVal);

                return retVal;
            }

            return false;
        }

        /// <summary>
        /// Deletes one remote file. The reply is read and discarded, and every exception is
        /// swallowed, so the caller gets no signal of success or failure.
        /// </summary>
        public void DeleteFTP(string fileName)
        {
            try
            {
                string url = "ftp://" + ftpServerIP + ":" + ftpPort + "/" + fileName;
                FtpWebRequest requestDele = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + fileName));
                requestDele.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                // KeepAlive false closes the control connection after this request instead of
                // leaving it open for reuse.
                requestDele.KeepAlive = false;
                requestDele.Method = WebRequestMethods.Ftp.DeleteFile;
                requestDele.Timeout = 20000;

                string result = string.Empty;
                FtpWebResponse response = (FtpWebResponse)requestDele.GetResponse();
                long size = response.ContentLength;
                Stream datastream = response.GetResponseStream();
                StreamReader sr = new StreamReader(datastream, ftpEncoding);
                result = sr.ReadToEnd();
                sr.Close();
                datastream.Close();
                response.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Asks the server for the file's modification time (MDTM). On success dt holds
        /// response.LastModified. On any exception the method returns false and dt keeps the value
        /// the caller passed in.
        /// </summary>
        public bool GetFilesInfo(string filename, ref DateTime dt)
        {
            try
            {
                // create ftpwebrequest instance
                FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + filename));
                ftpWebRequest.UseBinary = true;
                ftpWebRequest.UsePassive = usePassive;
                ftpWebRequest.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                ftpWebRequest.Method = WebRequestMethods.Ftp.GetDateTimestamp;
                FtpWebResponse response = (FtpWebResponse)ftpWebRequest.GetResponse();
                dt = response.LastModified;
                response.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        // 폴더와 파일의 전부 가져와서 폴더는 [dir](디렉토리) 폴더를 구별하기 위한 로직 
        // [파일만 필요시]는 GetFileList()를 사용
        public List<string> GetFilesDetailList(string subFolder)
        {
            // The list is created before the try, so a failure partway through still returns the
            // lines read so far, or an empty list if nothing was read.
            List<string> list = new List<string>();

            string line = null;

            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + subFolder));
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                // LIST returns one detailed line per entry, in the server's own format, for the
                // caller to parse, e.g. to tell directories from files.
                request.Method = WebRequestMethods.Ftp.ListDirectoryDetails;
                WebResponse response = request.GetResponse();

                StreamReader reader = new StreamReader(response.GetResponseStream(), ftpEncoding);
                while ((line = reader.ReadLine()) != null)
                {
                    list.Add(line);
                }
                reader.Close();
                response.Close();
                return list;
            }
            catch
            {
                return list;
            }

        }

        /// <summary>  
        /// To list the file name & directory name from FTP location.  
        /// </summary>  
        /// <param name="subFolder">This parameter will indicate on which path  
        /// we need to list the file name & directory name. If it empty it  
        /// will display file name & directory name from current location.</param>  
        /// <returns>It will return all the file name & directory name in a  
        /// string array form.</returns>  
        public string[] GetFileList(string subFolder, ref bool bResult)
        {
            // Same name-listing steps as GetRequest, but the entries are returned as an array
            // split on '\n'.
            StringBuilder result = new StringBuilder();
            
            try
            {
                string[] list;
                // 파일 목록을 가져옵니다.
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + subFolder));
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                request.Method = WebRequestMethods.Ftp.ListDirectory;

                WebResponse response = request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), ftpEncoding);

                string line = reader.ReadLine();
                while (line != null)
                {
                    result.Append(line);
                    result.Append("\n");
                    line = reader.ReadLine();
                }

                // remove the trailing '\n'
                if (result.ToString() == string.Empty)
                {
                    // An empty listing sets bResult to false but still returns an array, holding
                    // one empty string, because "".Split('\n') yields [""].
                    bResult = false;
                }
                else
                {
                    bResult = true;
                    // Removing the final '\n' keeps Split from adding an empty last entry, e.g.
                    // "a\nb\n" becomes ["a", "b"] instead of ["a", "b", ""].
                    result.Remove(result.ToString().LastIndexOf('\n'), 1);
                }
                reader.Close();
                response.Close();
                list = result.ToString().Split('\n');
                return list;
            }
            catch
            {
                // On failure the method returns null and leaves bResult unchanged, so callers must
                // check for null as well as bResult.
                return null;
            }            
        }
        
        /// <summary>
        /// Makes sure the parent directory of a local file path exists by creating it, with any
        /// missing ancestors, when the file is absent. It returns true whenever it does not throw.
        /// </summary>
        public bool checkDir(string localFullPathFile)
        {
            FileInfo fi = new FileInfo(localFullPathFile);
            if (fi.Exists == false)
            {
                DirectoryInfo di = new DirectoryInfo(fi.DirectoryName);
                if (!di.Exists)
                {
                    di.Create();
                }
            }
            return true;
        }

        /// <summary>  
        /// To download a file from FTP server.  
        /// </summary>  
        /// <param name="localFullPathFile">Local filename along with  
        /// path which will be stored the downloaded file.</param>  
        /// <param name="serverFullPathFile">Full path of the file which will is  
        /// be downloaded from server.</param>  
        /// <returns>If file downloding successfully  
        /// completes it will return true either false.</returns>
        public bool Download(string localFullPathFile, string serverFullPathFile)
        {
            FileStream outputStream = null;
            Stream responseStream = null;
            FtpWebResponse response = null;
            // The temporary name is the target path plus ".part", e.g. "C:\\x\\a.bin" becomes
            // "C:\\x\\a.bin.part".
            string partFile = localFullPathFile + ".part";
            try
            {
                // The parent directory must exist before the .part FileStream is created. checkDir
                // is called inside the try, so its exceptions become a false result.
                checkDir(localFullPathFile);

                // 파일 받기 구성
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + serverFullPathFile));
                request.Method = WebRequestMethods.Ftp.DownloadFile;
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                response = (FtpWebResponse)request.GetResponse();
                responseStream = response.GetResponseStream();

                // The file is received into partFile and replaces an existing local file only
                // once it is complete, so a failed download leaves that file as it was.
                outputStream = new FileStream(partFile, FileMode.Create);

                // 파일 파라미터
                long tsize = response.ContentLength / 1024; // 파일크기
                // Same kilobyte rounding as in Upload: ContentLength / 1024 with integer division.
                if (ftpDNTotalSizeEvt != null)
                    ftpDNTotalSizeEvt(tsize);
                int bufferSize = 1024;

                int readCount;
                byte[] buffer = new byte[bufferSize];
                // BUFFER 채우기
                readCount = responseStream.Read(buffer, 0, bufferSize);
                // 현재 받아진 녀석 갯수
                int receivedcount = 0;

                // 파일 저장
                while (readCount > 0)
                {
                    outputStream.Write(buffer, 0, readCount);
                    readCount = responseStream.Read(buffer, 0, bufferSize);

                    // Same cadence as in Upload: 300 is reported on chunk 302 and then every 301
                    // chunks after that.
                    if (ftpDNRcvSizeEvt != null && receivedcount > 300)
                    {
                        ftpDNRcvSizeEvt(300);
                        receivedcount = 0;
                    }
                    receivedcount++;
                }

                // All three handles are closed before File.Copy, because the copy needs the .part
                // file released.
                responseStream.Close();
                outputStream.Close();
                response.Close();
                // Copying with overwrite and then deleting the temporary file replaces an existing
                // target. If either step throws, the catch still deletes the .part file.
                File.Copy(partFile, localFullPathFile, true);
                File.Delete(partFile);

                if (ftpDNFinishEvt != null)
                    ftpDNFinishEvt(true);

                return true;
            }
            catch
            {
                if (responseStream != null) responseStream.Close();
                // The .part file is deleted only when its stream had been opened. A failure before
                // that point leaves no temporary file to remove.
                if (outputStream != null) { outputStream.Close(); File.Delete(partFile); }
                if (response != null) response.Close();
                if (ftpDNFinishEvt != null)
                    ftpDNFinishEvt(false);
                return false;
            }
        }

        /// <summary>  
        /// To get the file size of a file from FTP server.  
        /// </summary>  
        /// <param name="filename">Filename to get the size from the  
        /// server</param>  
        /// <returns></returns>
        public long GetFileSize(string filename)
        {
            // Starts at 0, so any failure returns 0, which callers cannot tell apart from an empty
            // remote file.
            long fileSize = 0; // 파일크기

            try
            {          
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + filename));
                request.Method = WebRequestMethods.Ftp.GetFileSize;
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                Stream responseStream = response.GetResponseStream();

                // For the SIZE command the size is in ContentLength. The response stream holds no
                // data and is closed only to release the request.
                fileSize = response.ContentLength;

                responseStream.Close();
                response.Close();

                return fileSize;
            }
            catch
            {
                return fileSize;
            }
        }

        /// <summary>  
        /// To rename a file which is on the FTP server.  
        /// </summary>  
        /// <param name="currentFilename">Currunt filename which is on FTP server.</param>  
        /// <param name="newFilename">New filename which is need to change. </param>  

        public void Rename(string currentFilename, string newFilename)
        {
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + currentFilename));
                request.Method = WebRequestMethods.Ftp.Rename;
                request.RenameTo = newFilename;
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

                FtpWebResponse ftpResponse = (FtpWebResponse)request.GetResponse();

                ftpResponse.GetResponseStream().Close();
                ftpResponse.Close();
            }
            catch
            {
            }
        }

        /// <summary>  
        /// To create a directory in FTP server.  
        /// </summary>  
        /// <param name="dirName">Directory name which is need to create.</param>  
        /// <returns>If directory creation successfully completes  
        /// it will return true either false.</returns>  
        public bool MakeDir(string dirName)
        {
            FtpWebResponse ftpResponse = null;
            bool result = false;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + dirName));
                request.Method = WebRequestMethods.Ftp.MakeDirectory;
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                request.Timeout = 20000;

                result = false;

                // The using block disposes the response even if reading StatusCode throws.
                using (ftpResponse = (FtpWebResponse)request.GetResponse())
                {
                    result = ftpResponse.StatusCode == FtpStatusCode.PathnameCreated;
                }
            }
            catch
            {
                result = false;                
            }

            return result;
        }

        // 2013-09-24 서버 폴더안에 디렉토리 및 파일들을 삭제한다.

        /// <summary>  
        /// To remove the directory on the FTP server.  
        /// </summary>  
        /// <param name="dirName">Directory name which is need to remove.</param>  
        /// <returns>If directory removal successfully  
        /// completes it will return true either false.</returns> 
        public bool RemoveDir(string dirName)
        {
            // Clears the directory's files first, because the server rejects RMD on a non-empty
            // directory. RemoveFile swallows its own errors, so removal is tried even if clearing
            // failed.
            RemoveFile(dirName);

            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + dirName));
                request.Method = WebRequestMethods.Ftp.RemoveDirectory;
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);                
                
                FtpWebResponse response = (FtpWebResponse)request.GetResponse();

                response.GetResponseStream().Close();
                response.Close();

                // True means only that GetResponse did not throw.
                return true;
            }
            catch
            {
                return false;
            }
        }

        // 2013-09-24 폴더안에 있는 파일들을 지운다.
        private void RemoveFile(string _dirName)
        {
            // Deletes each entry in a name-only listing of _dirName through DeleteFTP. It does not
            // descend into subdirectories, and every error is ignored.
            string filelist = String.Empty;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + _dirName));
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), ftpEncoding);

                // The listing is split on "\r\n" with empty entries dropped. A reply that uses
                // bare '\n' stays one string.
                string[] fileNames = reader.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                reader.Close();
                response.Close();

                for (int i = 0; i < fileNames.Length; i++)
                {
                    // Keeps the text after the last '/', e.g. "dir/a.txt" gives "a.txt". With no
                    // '/', LastIndexOf returns -1 and the whole entry is kept.
                    filelist = fileNames[i].ToString().Substring(fileNames[i].ToString().LastIndexOf('/') + 1, fileNames[i].ToString().Length - fileNames[i].ToString().LastIndexOf('/') - 1);
                    // Each name is joined to the directory with a backslash and passed to
                    // DeleteFTP, which reports nothing back.
                    DeleteFTP(_dirName + "\\" + filelist);
                }
            }
            catch
            {
            }
        }

        /// <summary>  
        /// To check the directory presence int the FTP server.  
        /// </summary>  
        /// <param name="dirName">Directory name which is need  
        /// to check.</param>  
        /// <returns>If directory is present it will return  
        /// true either false.</returns> 
        public bool CheckFtpDir(string rootPath, string dirName)
        {
            // Lists rootPath by name (NLST) and looks for an entry exactly equal to dirName,
            // case-sensitive. A file with that name matches too, since NLST does not mark entry
            // types.
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + rootPath));
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);
                request.Timeout = 20000;

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), ftpEncoding);

                string[] fileNames = reader.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                reader.Close();
                response.Close();

                for (int i = 0; i < fileNames.Length; i++)
                {
                    if ((fileNames[i].ToString() == dirName))
                    {
                        return true;
                    }
                }

                // A listing that downloaded but had no matching entry gives false, the same result
                // as a network failure.
                return false;
            }
            catch
            {
                return false;
            }
        }

        public string[] GetProdLowRank(string rootPath)
        {
            // Stays null if the request fails before the split, so the catch returns null rather
            // than an empty array.
            string[] fileNames = null;
            try
            {
                FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new System.Uri("ftp://" + ftpServerIP + ":" + ftpPort + "/" + rootPath));
                request.Method = WebRequestMethods.Ftp.ListDirectory;
                request.UseBinary = true;
                request.UsePassive = usePassive;
                request.Credentials = new NetworkCredential(ftpUserID, ftpPassword);

                FtpWebResponse response = (FtpWebResponse)request.GetResponse();
                StreamReader reader = new StreamReader(response.GetResponseStream(), ftpEncoding);

                // Same "\r\n" split as RemoveFile and CheckFtpDir. Entries are returned exactly as
                // the server sent them, with no stripping of path prefixes.
                fileNames = reader.ReadToEnd().Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                reader.Close();
                response.Close();

                return fileNames;
            }
            catch
            {
                return fileNames;
            }
        }
    }
}
