/*
 * Callback signatures reporting an FTP download's success, a received size and a total size.
 */
using System;

namespace TorreVex.BaseClasses
{
    public delegate void FTPDownloadFinished(bool bSuccess);

    public delegate void FTPDownloadReceivedSizeHandle(int RcvSize);

    public delegate void FTPDownloadTotalSizeHandle(Int64 totalSize);
}
