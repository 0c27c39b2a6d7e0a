/*
 * Represents one node of a tree of mini toolbar items, with a display name, an optional
 * MiniToolBarItem and observable children. Children, MenuItemHeader and IsSelected raise
 * PropertyChanged so bound views update; the other properties do not notify. The two Contains
 * overloads test whether a matching toolbar item is already among the direct children, and Clone
 * makes a shallow copy.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace TeltaTro.Controls
{
    public class MtbTreeItem : INotifyPropertyChanged
    {
        private bool _isSelected;
        private string _menuItemHeader = string.Empty;
        /// <summary>
        /// Starts as an empty collection, so Children can be enumerated without a null check unless
        /// a caller assigns null.
        /// </summary>
        private ObservableCollection<MtbTreeItem> _children = new ObservableCollection<MtbTreeItem>();

        public MtbTreeItem()
        {
        }

        public MtbTreeItem(string name, MiniToolBarItem currentItem = null)
        {
            Name = name;
            CurrentItem = currentItem;
        }

        public ObservableCollection<MtbTreeItem> Children
        {
            get { return _children; }
            set
            {
                _children = value;
                OnPropertyChanged("Children");
            }
        }

        public string Name { get; set; }

        public string MenuItemHeader
        {
            get { return _menuItemHeader; }
            set
            {
                _menuItemHeader = value;
                OnPropertyChanged("MenuItemHeader");
            }
        }

        public MiniToolBarItem CurrentItem { get; set; }

        public int Index { get; set; }

        public bool IsRoot { get; set; }

        public bool IsExpanded { get; set; }

        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // Raises PropertyChanged only when the value actually changes, avoiding redundant
                // notifications to bound tree views.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    OnPropertyChanged("IsSelected");
                }
            }
        }

        /// <summary>
        /// Matches a direct child when both Name and Label of the two CurrentItems are equal;
        /// grandchildren are not searched.
        /// </summary>
        public bool Contains(MtbTreeItem mtbTreeitem)
        {
            bool retVal = false;
            foreach (var mtbTreeItem in Children)
            {
                if (mtbTreeItem.CurrentItem.Name == mtbTreeitem.CurrentItem.Name && mtbTreeItem.CurrentItem.Label == mtbTreeitem.CurrentItem.Label)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        public bool Contains(MiniToolBarItem minitoolBarItem)
        {
            // A null item never matches. An item with a Name is matched by Name and Category; one
            // with a null Name falls back to Label and Category, so two unnamed items with the
            // same label in the same category count as equal.
            if (minitoolBarItem == null) return false;
            bool retVal = false;
            if (minitoolBarItem.Name != null)
            {
                foreach (var mtbTreeItem in Children)
                {
                    if (mtbTreeItem.CurrentItem.Name == minitoolBarItem.Name && mtbTreeItem.CurrentItem.Category == minitoolBarItem.Category)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            else
            {
                foreach (var mtbTreeItem in Children)
                {
                    if (mtbTreeItem.CurrentItem.Label == minitoolBarItem.Label && mtbTreeItem.CurrentItem.Category == minitoolBarItem.Category)
                    {
                        retVal = true;
                        break;
                    }
                }
            }
            return retVal;
        }

        public MtbTreeItem Clone()
        {
            // The copy shares the same Children collection and CurrentItem instance, so adding or
            // removing children through either node affects both.
            return new MtbTreeItem
            {
                CurrentItem = CurrentItem,
                Index = Index,
                IsExpanded = IsExpanded,
                IsRoot = IsRoot,
                IsSelected = IsSelected,
                MenuItemHeader = MenuItemHeader,
                Name = Name,
                Children = Children
            };
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName]string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
