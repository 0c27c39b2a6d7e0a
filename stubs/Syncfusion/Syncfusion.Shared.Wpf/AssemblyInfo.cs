// Stand-in for the Syncfusion WPF suite (commercial, not served): assembly attributes of Syncfusion.Shared.Wpf.
using System.Reflection;
using System.Windows.Markup;

[assembly: AssemblyTitle("Syncfusion.Shared.Wpf")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Shared")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls")]
