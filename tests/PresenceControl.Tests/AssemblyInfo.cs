using Xunit;

// The tests share one logged user, one configuration and the WinForms thread: one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
