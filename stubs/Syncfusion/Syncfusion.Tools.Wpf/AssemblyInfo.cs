// Stand-in for the Syncfusion WPF suite (commercial, not served): assembly attributes of Syncfusion.Tools.Wpf.
using System.Reflection;
using System.Windows;
using System.Windows.Markup;

[assembly: AssemblyTitle("Syncfusion.Tools.Wpf")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools.Controls")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Tools")]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]
