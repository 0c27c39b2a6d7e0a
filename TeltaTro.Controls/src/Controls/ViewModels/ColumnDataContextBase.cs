/*
 * Base view model for one selectable column entry in a list: it keeps the selection flag and a
 * query alias and raises change notifications through OnPropertyChanged. Subclasses supply the
 * alias, the FunctionDTType and a properties string. ToString returns the alias, and ImageSource
 * chooses an icon URI from ColType. Deselecting always clears the query alias, and that happens
 * before the selection flag itself changes.
 */
using System;

namespace TeltaTro.Controls.ViewModels
{
    internal abstract class ColumnDataContextBase : ViewModelBase, ISelectableContext
    {
        protected bool _isSelected;
        protected string _queryAlias;

        /// <summary>
        /// With no override this getter-only auto-property stays null, so ToString also returns
        /// null.
        /// </summary>
        public virtual string Alias { get; }

        public abstract FunctionDTType ColType { get; }

        public abstract string ColProperties { get; }

        public override string ToString()
        {
            return Alias;
        }

        #region ISelectableContext Members

        public virtual bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The alias is cleared on every false assignment, even when the item was already
                // unselected, so a deselected item never keeps an alias; this raises a QueryAlias
                // notification before the IsSelected one.
                if (!value)
                {
                    QueryAlias = null;
                }
                if (value != _isSelected)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        public virtual string QueryAlias
        {
            get { return _queryAlias; }
            set
            {
                // The string != test compares values, so setting an equal alias raises no
                // notification.
                if (value != _queryAlias)
                {
                    _queryAlias = value;
                    OnPropertyChanged("QueryAlias");
                }
            }
        }
        #endregion

        #region ISelectableContextObject Members

        /// <summary>
        /// Gets or sets the Image Uri Property. Returns icon for the type of Column
        /// </summary>
        public System.Uri ImageSource
        {
            get
            {
                string imageLocation = "pack://application:,,,/TeltaTro.StyleResources;component/Images\\Table";
                // Numeric and Float share one icon; any type without a case, such as None, yields
                // a null Uri.
                switch (this.ColType)
                {
                    case FunctionDTType.String:
                        return new Uri(imageLocation + "\\sqlQueryBuilderPanel_datachar.png", UriKind.RelativeOrAbsolute);
                    case FunctionDTType.Numeric:
                    case FunctionDTType.Float:
                        return new Uri(imageLocation + "\\sqlQueryBuilderPanel_datanum.png", UriKind.RelativeOrAbsolute);
                    case FunctionDTType.DateTime:
                        return new Uri(imageLocation + "\\sqlQueryBuilderPanel_datadate.png", UriKind.RelativeOrAbsolute);
                    case FunctionDTType.Object:
                        return new Uri(imageLocation + "\\sqlQueryBuilderPanel_objmixed.png", UriKind.RelativeOrAbsolute);
                    case FunctionDTType.Logical:
                        return new Uri(imageLocation + "\\sqlQueryBuilderPanel_datalogical.png", UriKind.RelativeOrAbsolute);
                    default:
                        return null;
                }
            }
        }

        public string Details { get; set; }

        #endregion
    }
}
