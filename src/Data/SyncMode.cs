namespace Sellario.Data
{
    /// <summary>
    /// Specifies the direction of the synchronization
    /// </summary>
	public enum SyncMode 
	{
        /// <summary>
        /// The sync can traffic in the two directions
        /// </summary>
		Bidirectional = 0,
        /// <summary>
        /// The sync goes from client to server
        /// </summary>
		Upload = 1,
        /// <summary>
        /// The sync goes from server to client
        /// </summary>
		Download = 2,
        /// <summary>
        /// The sync goes form client to server, but the local data are cleared
        /// </summary>
		UploadAndDeleteLocal = 3
	}
}
