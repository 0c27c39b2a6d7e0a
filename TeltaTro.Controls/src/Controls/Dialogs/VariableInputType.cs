/*
 * One entry in the variable dialog's type list; DefaultValue may be null when the type has no
 * preset.
 */
namespace TeltaTro.Controls.Dialogs
{
    internal class VariableInputType
    {
        public string Name { get; set; }
        public string ToolTip { get; set; }
        public string Prompt { get;  set; }
        public string DefaultValue { get; set; }        
    }
}
