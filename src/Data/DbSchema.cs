namespace Sellario.Data
{
	/// <summary>
	/// The schema of a database, to which constraints and stored procedures belong.
	/// </summary>
	public sealed class DbSchema
	{
	}
}
