/*
 * One bindable entry carrying a name, a value, a group, usage figures and a display colour derived
 * from the group.
 */
using System;
using System.Windows.Media;

namespace TeltaTro.Controls.ViewModels
{
    public class TextItem : ViewModelBase
    {
        public string Name { get; set; }
        public object Value { get; set; }

        private IntellisenseItemGroup _itemType;
        public IntellisenseItemGroup ItemType
        {
            get => _itemType;
            set
            {
                _itemType = value;
                // Color is derived from the group here and then announced. ItemType itself raises
                // no notification, and setting Color directly raises none either.
                Color = IntellisenseEditorModelBase.GetSyntaxColor(value);
                OnPropertyChanged("Color");
            }
        }

        public int TimesUsed { get; set; }
        public DateTime LastUsed { get; set; }

        public Color Color { get; set; }
    }
}
