namespace Sellario.WinForms
{
	/// <summary>
	/// A host surface with a nested suspend counter; the drawn elements inside it skip their
	/// layout while it is suspended.
	/// </summary>
	public interface ISupportSuspendLayout
	{
		bool IsLayoutSuspended { get; }
		void SuspendLayout();
		void ResumeLayout();
	}
}
