using TeltaTro.Controls.Models;
using TeltaTro.Types;
using System.Windows;
using System.Windows.Controls;

namespace TeltaTro.Controls.Dialogs
{
    /// <summary>
    /// ScriptVariable template selector
    /// </summary>
    public class VariableTypeTemplateSelector : DataTemplateSelector
    {
        #region Public Properties

        /// <summary>
        /// Gets or sets table template
        /// </summary>
        public DataTemplate TableTemplate { get; set; }

        /// <summary>
        /// Gets or sets file template
        /// </summary>
        public DataTemplate FileTemplate { get; set; }

        /// <summary>
        /// Gets or sets filesave template
        /// </summary>
        public DataTemplate FileSaveTemplate { get; set; }

        /// <summary>
        /// Gets or sets folder select template
        /// </summary>
        public DataTemplate FolderSelectTemplate { get; set; }

        /// <summary>
        /// Gets or sets coordsys template
        /// </summary>
        public DataTemplate CoordSysTemplate { get; set; }

        /// <summary>
        /// Gets or sets brush template
        /// </summary>
        public DataTemplate BrushTemplate { get; set; }

        /// <summary>
        /// Gets or sets symbol template
        /// </summary>
        public DataTemplate SymbolTemplate { get; set; }

        /// <summary>
        /// Gets or sets pen template
        /// </summary>
        public DataTemplate PenTemplate { get; set; }

        /// <summary>
        /// Gets or sets font template
        /// </summary>
        public DataTemplate FontTemplate { get; set; }

        /// <summary>
        /// Gets or sets column template
        /// </summary>
        public DataTemplate ColumnTemplate { get; set; }

        /// <summary>
        /// Gets or sets combo template
        /// </summary>
        public DataTemplate ComboTemplate { get; set; }

        /// <summary>
        /// Gets or sets table layer template
        /// </summary>
        public DataTemplate LayerTemplate { get; set; }

        /// <summary>
        /// Gets or sets value template
        /// </summary>
        public DataTemplate ValueTemplate { get; set; }

        /// <summary>
        /// Gets or sets readonly template
        /// </summary>
        public DataTemplate ReadOnlyTemplate { get; set; }

        /// <summary>
        /// Gets or sets values template
        /// </summary>
        public DataTemplate ValuesTemplate { get; set; }

        /// <summary>
        /// Gets or sets large int template
        /// </summary>
        public DataTemplate LargeIntTemplate { get; set; }

        /// <summary>
        /// Gets or sets small int template
        /// </summary>
        public DataTemplate SmallIntTemplate { get; set; }

        /// <summary>
        /// Gets or sets integer template
        /// </summary>
        public DataTemplate IntegerTemplate { get; set; }

        /// <summary>
        /// Gets or sets float template
        /// </summary>
        public DataTemplate FloatTemplate { get; set; }

        /// <summary>
        /// Gets or sets date template
        /// </summary>
        public DataTemplate DateTemplate { get; set; }

        /// <summary>
        /// Gets or sets datetime template
        /// </summary>
        public DataTemplate DateTimeTemplate { get; set; }

        /// <summary>
        /// Gets or sets logical template
        /// </summary>
        public DataTemplate LogicalTemplate { get; set; }

        /// <summary>
        /// Gets or sets color template
        /// </summary>
        public DataTemplate ColorTemplate { get; set; }

        /// <summary>
        /// Gets or sets window template
        /// </summary>
        public DataTemplate WindowTemplate { get; set; }

        /// <summary>
        /// Gets or sets expander template
        /// </summary>
        public DataTemplate ExpanderTemplate { get; set; }

        /// <summary>
        /// Gets or sets group template
        /// </summary>
        public DataTemplate GroupTemplate { get; set; }

        /// <summary>
        /// Gets or sets listbox template
        /// </summary>
        public DataTemplate ListBoxTemplate { get; set; }

        /// <summary>
        /// Gets or sets panel template
        /// </summary>
        public DataTemplate PanelTemplate { get; set; }

        /// <summary>
        /// Gets or sets radio template
        /// </summary>
        public DataTemplate RadioTemplate { get; set; }

        /// <summary>
        /// Gets or sets password template
        /// </summary>
        public DataTemplate PasswordTemplate { get; set; }

        /// <summary>
        /// Select the correct template for dialog variable
        /// </summary>
        /// <param name="item">item to select template for</param>
        /// <param name="container">container containing selector</param>
        /// <returns>template</returns>
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item == null)
            {
                return base.SelectTemplate(null, container);
            }

            string type = "string";
            bool hasStringValues = false;

            // Only these two item types set the type name; any other item keeps "string", matches
            // no prefix and falls to the value template.
            switch (item)
            {
                case ScriptVariable item1:
                    // Lower-casing here lets every prefix test below be written in lower case, so
                    // "Table" and "TABLE" both pick the table template.
                    type = item1.Type.ToString().ToLower();
                    break;
                case InputDialogVariable item2:
                    type = item2.Type.ToLower();
                    // Only an input dialog variable can carry a value list; a script variable
                    // always leaves this false.
                    hasStringValues = item2.StringValues != null;
                    break;
            }

            // Matching is by prefix in this order, and the first hit wins, so a longer name must
            // be tested before any shorter name it begins with.
            if (type.StartsWith("table"))
            {
                return TableTemplate;
            }

            if (type.StartsWith("readonly"))
            {
                return ReadOnlyTemplate;
            }

            if (type.StartsWith("column"))
            {
                return ColumnTemplate;
            }

            if (type.StartsWith("layer"))
            {
                return LayerTemplate;
            }

            // This must stay above the "file" test: "filesave" starts with "file" and would
            // otherwise get the plain file template.
            if (type.StartsWith("filesave"))
            {
                return FileSaveTemplate;
            }

            if (type.StartsWith("file"))
            {
                return FileTemplate;
            }

            // This must stay above the "date" test, because "datetime" also starts with "date".
            if (type.StartsWith("datetime"))
            {
                return DateTimeTemplate;
            }

            if (type.StartsWith("date"))
            {
                return DateTemplate;
            }

            // Each integer width has its own editor; "smallint", "integer" and "largeint" share no
            // prefix, so their order among themselves does not matter.
            if (type.StartsWith("smallint"))
            {
                return SmallIntTemplate;
            }
            
            if (type.StartsWith("integer"))
            {
                return IntegerTemplate;
            }

            if (type.StartsWith("largeint"))
            {
                return LargeIntTemplate;
            }

            if (type.StartsWith("logical"))
            {
                return LogicalTemplate;
            }

            if (type.StartsWith("float"))
            {
                return FloatTemplate;
            }

            if (type.StartsWith("coordsys"))
            {
                return CoordSysTemplate;
            }

            if (type.StartsWith("brush"))
            {
                return BrushTemplate;
            }

            if (type.StartsWith("symbol"))
            {
                return SymbolTemplate;
            }

            if (type.StartsWith("pen"))
            {
                return PenTemplate;
            }

            if (type.StartsWith("font"))
            {
                return FontTemplate;
            }

            if (type.StartsWith("color"))
            {
                return ColorTemplate;
            }

            if (type.StartsWith("window"))
            {
                return WindowTemplate;
            }

            if (type.StartsWith("expander"))
            {
                return ExpanderTemplate;
            }

            if (type.StartsWith("group"))
            {
                return GroupTemplate;
            }

            if (type.StartsWith("folder"))
            {
                return FolderSelectTemplate;
            }

            if (type.StartsWith("panel"))
            {
                return PanelTemplate;
            }

            if (type.StartsWith("radio"))
            {
                return RadioTemplate;
            }

            if (type.StartsWith("password"))
            {
                return PasswordTemplate;
            }

            if (type.StartsWith("combo"))
            {
                return ComboTemplate;
            }

            if (type.StartsWith("list"))
            {
                return ListBoxTemplate;
            }

            // we have values but the value is not a combobox
            if (hasStringValues)
            {
                return ValuesTemplate;
            }

            return ValueTemplate;
        }
        #endregion Public Properties
    }
}
