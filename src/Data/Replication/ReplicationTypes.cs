namespace Sellario.Data.Replication
{
    /// <summary>
    /// This enumerated specifies the kind of sincronization that
    /// wants to be done.
    /// </summary>
    public enum ReplicationTypes
    {
        /// <summary>
        /// Bidirectional, but the first to be done is the upload and
        /// after that is the download
        /// </summary>
        Merge = 0,
        /// <summary>
        /// Download of changes
        /// </summary>
        DownloadChanges = 1,
		/// <summary>
		/// Upload of changes
		/// </summary>
		UploadChanges = 2,
		/// <summary>
		/// Download all
		/// </summary>
		DownloadAll = 3,
		/// <summary>
		/// Upload all
		/// </summary>
		UploadAll = 4,
		/// <summary>
		/// Delete local and download all
		/// </summary>
		DeleteLocalAndDownloadAll = 5,
		/// <summary>
		/// Delete remote and upload all
		/// </summary>
		DeleteRemoteAndUploadAll = 6
	}

    /// <summary>
	/// The type of the replication transfer
	/// </summary>
	public enum TransferType
	{
		/// <summary>
		/// The tranfer is uploading
		/// </summary>
		Upload = 0,
		/// <summary>
		/// The transfer is downloading
		/// </summary>
		Download = 1,
    }
}
