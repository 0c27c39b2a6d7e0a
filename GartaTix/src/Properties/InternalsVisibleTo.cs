using System.Runtime.CompilerServices;

// The shared test project reaches the shell's internal classes (SpanHelper, AboutCommand).
[assembly: InternalsVisibleTo("GartaTix.Tests")]
