// Stand-in for the Syncfusion WPF suite (commercial, not served): assembly attributes of Syncfusion.Edit.Wpf.
using System.Reflection;
using System.Windows.Markup;

[assembly: AssemblyTitle("Syncfusion.Edit.Wpf")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Edit")]
