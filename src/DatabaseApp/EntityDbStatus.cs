namespace Sellario.DatabaseApp
{
    /// <summary>
    /// What the last save of an entity did in the database; None until it has been saved.
    /// </summary>
    public enum EntityDbStatus
    {
        None = 0,
        Inserted,
        Updated,
        Deleted
    }
}
