namespace Sellario
{
    /// <summary>
    /// Interface that identifies an input control
    /// </summary>
    public interface IInputControl
    {
        /// <summary>
        /// Gets a value indicating whether control has a value.
        /// </summary>
        /// <value><c>true</c> if this instance has value; otherwise, <c>false</c>.</value>
        bool HasValue { get; }
    }
}
