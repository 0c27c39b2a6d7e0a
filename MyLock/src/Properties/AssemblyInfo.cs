using System.Runtime.CompilerServices;

// MyLock is internal; the test project checks it.
[assembly: InternalsVisibleTo("GartaTix.Tests")]
