// The shell (GartaTix) opens this assembly's internal dialogs (MapTimeOptionsDialog, and the dialogs the core asks
// for through ITeltaTroApplicationInternal); the test project reaches the query builder's internal helpers (ColumnHelper).
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("GartaTix")]
[assembly: InternalsVisibleTo("GartaTix.Tests")]
