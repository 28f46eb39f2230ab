namespace QuadeTia.Core.IO
{
    /// <summary>
    /// Values are grouped by range: below 10 local or special, 10–29 network, and 100 upward by
    /// provider in steps of 100.
    /// </summary>
    public enum CopyProtocol
    {
        #region Special[Reserved] Range
       
        /// <summary>
        /// Memory stream
        /// </summary>
        Stream =0,

        /// <summary>
        /// Local file system
        /// </summary>
        LocalDisk = 1,

        /// <summary>
        /// Network file protocols
        /// </summary>
        SMB = 2,
        /// <summary>
        /// NFS is 4, so 3 is unused in the reserved range.
        /// </summary>
        NFS = 4,

        #endregion

        #region Network Protocol Range

        /// <summary>
        /// File transfer protocols
        /// </summary>
        FTP =  10,
        SFTP =  11,

        /// <summary>
        /// HTTP protocols
        /// </summary>
        HTTP = 20,
        HTTPS = 21,

        #endregion


        #region Provider Technologies

        /// <summary>
        /// Amazon technology
        /// </summary>
        S3  = 100,
        /// <summary>
        /// MinIO shares the 100 range with S3.
        /// </summary>
        MinIO = 110,
       
        /// <summary>
        /// Microsoft Azure technology
        /// </summary>
        AzureShare=200,
        AzureBlob=210,
        
        /// <summary>
        /// Google technology
        /// </summary>
        GoogleDrive=300,
        GoogleDisk=310,

        /// <summary>
        /// Microsoft technology
        /// </summary>
        OneDrive=400,
        /// <summary>
        /// SharePoint is 401, next to OneDrive in the 400 range.
        /// </summary>
        SharePoint=401

        #endregion
    }
}
