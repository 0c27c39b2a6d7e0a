using System.Reflection;

[assembly: AssemblyTitle("TeltaTro.StyleResources")]
[assembly: AssemblyVersion("23.0.0.181")]
