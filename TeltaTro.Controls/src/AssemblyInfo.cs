using System.Reflection;

[assembly: AssemblyConfigurationAttribute("Release")]
[assembly: AssemblyTitleAttribute("TeltaTro.Controls")]
[assembly: AssemblyCompanyAttribute("Northwind Geodata")]
[assembly: AssemblyCopyrightAttribute("Copyright © 2019 Northwind Geodata. All rights reserved.")]
[assembly: AssemblyVersionAttribute("23.0.0.181")]
[assembly: AssemblyFileVersionAttribute("23.0.0.181")]
