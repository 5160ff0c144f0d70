namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Change status of an entity against the database.
    /// </summary>
    public enum EntityStatus
    {
        New,
        Unchanged,
        Modified,
        Deleted
    }
}
