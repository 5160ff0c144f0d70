namespace Sellario.Data
{
    /// <summary>
    /// Value that represents a database operation.
    /// </summary>
    public enum DbOperation
    {
        /// <summary>
        /// None operation.
        /// </summary>
        None = 0,
        /// <summary>
        /// Select operation.<b>CRUD</b> 
        /// </summary>
        Select = 1,
        /// <summary>
        /// Insert operation.<b>CRUD</b> 
        /// </summary>
        Insert = 2,
        /// <summary>
        /// Update operation.<b>CRUD</b> 
        /// </summary>
        Update = 3,
        /// <summary>
        /// Delete operation.<b>CRUD</b> 
        /// </summary>
        Delete = 4
    }
}
