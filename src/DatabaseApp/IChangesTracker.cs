namespace Sellario.DatabaseApp
{
    /// <summary>
    /// Holds items whose changes can be accepted as saved.
    /// </summary>
    public interface IChangesTracker
    {
        void AcceptChanges();
    }
}
