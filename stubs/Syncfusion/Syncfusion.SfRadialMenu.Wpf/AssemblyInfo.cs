// Stand-in for the Syncfusion WPF suite (commercial, not served): assembly attributes of Syncfusion.SfRadialMenu.Wpf.
using System.Reflection;
using System.Windows.Markup;

[assembly: AssemblyTitle("Syncfusion.SfRadialMenu.Wpf")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.Windows.Controls.Navigation")]
