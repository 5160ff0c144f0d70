namespace Sellario.PresenceControl
{
	/// <summary>
	/// Where a periodic day with active and rest days stands in its cycle; None (the default) means
	/// the day does not alternate.
	/// </summary>
	public enum AlternatingMode
	{
		None = 0,
		Active,
		Inactive
	}
}
