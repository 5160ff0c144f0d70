namespace Sellario.Data.Replication
{
	/// <summary>
	/// The changes of one row of a replicated table.
	/// </summary>
	public sealed class RowChanges
	{
	}
}
