// Declares the namespace that "using Sellario.Logging;" lines name (DatabaseApp/Config.cs,
// Data/Synchronization/RowChangesManager.cs). The logging classes themselves (LogManager,
// LogWriter, LogReader, LogEntry) live in Sellario.
namespace Sellario.Logging
{
}
