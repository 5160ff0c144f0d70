namespace Sellario.Data
{
    /// <summary>
    /// Specifies the type of an exception
    /// </summary>
    public enum DbExceptionType
    {
        /// <summary>
        /// The type of exception is unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// The exception is caused by a connection problem
        /// </summary>
        CannotConnectToDatabase = 1,
        /// <summary>
        /// An exception caused because an update can not be performed by a reference conflict
        /// </summary>
        CanNotUpdateBecauseOfRelation = 2,
        /// <summary>
        /// An exception caused because a Primary Key duplication
        /// </summary>
        CanNotInsertDuplicateKey = 3
    }
}
