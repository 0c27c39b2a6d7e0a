// Stand-in for the Syncfusion WPF suite (commercial, not served): assembly attributes of Syncfusion.SfSkinManager.Wpf.
using System.Reflection;
using System.Windows.Markup;

[assembly: AssemblyTitle("Syncfusion.SfSkinManager.Wpf")]
[assembly: XmlnsDefinition("http://schemas.syncfusion.com/wpf", "Syncfusion.SfSkinManager")]
