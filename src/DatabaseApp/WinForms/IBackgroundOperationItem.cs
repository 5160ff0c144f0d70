using System;

namespace Sellario.DatabaseApp.WinForms
{
    /// <summary>
    /// An item that reports when its background work starts and ends, so its host can show it is busy.
    /// </summary>
    public interface IBackgroundOperationItem
    {
        event EventHandler BackgroundWorkStarted;
        event EventHandler BackgroundWorkCompleted;
    }
}
