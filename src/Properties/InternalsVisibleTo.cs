using System.Runtime.CompilerServices;

// The tests reach the program's internal classes (terminals, readers, the e-mail sender).
[assembly: InternalsVisibleTo("PresenceControl.Tests")]
