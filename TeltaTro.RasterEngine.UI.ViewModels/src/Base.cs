using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using TeltaTro.RasterEngine.UI.Helpers;

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>
    /// Change notification for the raster view models.
    /// </summary>
    public abstract class BaseVm : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Asks the panel to show a message (answered by BaseControl).</summary>
        public event EventHandler RequestMessageDisplay;

        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public void NotifyPropertyChanged<T>(Expression<Func<T>> property)
        {
            var member = property.Body as MemberExpression;
            NotifyPropertyChanged(member != null ? member.Member.Name : property.ToString());
        }

        protected bool SetField<T>(ref T field, T value, string propertyName)
        {
            if (EqualityComparer<T>.Default.Equals(field, value))
                return false;
            field = value;
            NotifyPropertyChanged(propertyName);
            return true;
        }

        /// <summary>Raises <see cref="RequestMessageDisplay"/> and returns the answer.</summary>
        public MessageUIEventResult ShowMessage(string message, MessageBoxUIImage image = MessageBoxUIImage.Error, MessageUIButton buttons = MessageUIButton.OK)
        {
            var args = new MessageUIEventArgs(message, image, buttons);
            RequestMessageDisplay?.Invoke(this, args);
            return args.Result;
        }
    }

    /// <summary>
    /// Base of the tool view models: file and message requests that the panel answers, and the
    /// tool's error text.
    /// </summary>
    public abstract class ViewModelBase : BaseVm
    {
        /// <summary>Asks the panel for an open-file dialog (FileUIEventArgs).</summary>
        public event EventHandler RequestFileBrowser;

        /// <summary>Asks the panel for a save-as dialog (FileUIEventArgs).</summary>
        public event EventHandler RequestFileSaveAs;

        /// <summary>Raised when the input file changes.</summary>
        public event EventHandler<EventArgs<string>> InputFileSelectionChanged;

        private string _errorMessage;

        protected ViewModelBase()
        {
            RunCommand = new DelegateCommand(p => RunTool());
        }

        /// <summary>Title, description and icon of the tool in the host's task list.</summary>
        public string TaskTile { get; set; }

        public string TaskDescription { get; set; }

        public string TaskImageName { get; set; }

        /// <summary>Opens a tool's output file (the command parameter) in the host; set by the add-in command.</summary>
        public System.Windows.Input.ICommand ShowOutputCommand { get; set; }

        public static System.Collections.Generic.List<RasterItem> RasterItems { get; } = new System.Collections.Generic.List<RasterItem>();

        /// <summary>The panel's Run button.</summary>
        public System.Windows.Input.ICommand RunCommand { get; private set; }

        /// <summary>Runs the tool (validate, build the engine request, hand it to the engine).</summary>
        protected virtual void RunTool()
        {
        }

        /// <summary>Validates, then does the tool's engine work; shows the validation or engine error instead. True when the work ran.</summary>
        protected bool RunInEngine(Action work)
        {
            if (!Validate())
            {
                ShowMessage(ErrorMessage);
                return false;
            }
            try
            {
                work();
                return true;
            }
            catch (TeltaTro.RasterEngine.Operations.RasterException ex)
            {
                ErrorMessage = ex.Message;
                ShowMessage(ex.Message);
                return false;
            }
        }

        /// <summary>Hands a tool's finished output to <see cref="ShowOutputCommand"/>, when the add-in gave one.</summary>
        protected void ShowOutput(string outputFile)
        {
            if (ShowOutputCommand != null && ShowOutputCommand.CanExecute(outputFile))
                ShowOutputCommand.Execute(outputFile);
        }

        /// <summary>True when the input has several fields or bands to choose from.</summary>
        public virtual bool IsMultiFieldBand { get; set; }

        /// <summary>The reason the last <see cref="Validate"/> failed.</summary>
        public string ErrorMessage
        {
            get { return _errorMessage; }
            protected set { SetField(ref _errorMessage, value, "ErrorMessage"); }
        }

        public bool HasError
        {
            get { return !string.IsNullOrEmpty(_errorMessage); }
        }

        public void ResetHasError()
        {
            ErrorMessage = null;
            NotifyPropertyChanged("HasError");
        }

        /// <summary>Checks the inputs; sets <see cref="ErrorMessage"/> to the first problem.</summary>
        public virtual bool Validate()
        {
            ErrorMessage = null;
            return true;
        }

        public FileUIEventArgs BrowseFile(FileUIEventArgs args)
        {
            RequestFileBrowser?.Invoke(this, args);
            return args;
        }

        public FileUIEventArgs SaveFileAs(FileUIEventArgs args)
        {
            RequestFileSaveAs?.Invoke(this, args);
            return args;
        }

        protected void OnInputFileSelectionChanged(string file)
        {
            InputFileSelectionChanged?.Invoke(this, new EventArgs<string>(file));
        }
    }

    /// <summary>
    /// A list of key/value choices with one selected entry; bound to a combo box row.
    /// </summary>
    public class KeyValueSelectorVm<TKey, TValue> : BaseVm
    {
        private ObservableCollection<KeyValuePair<TKey, TValue>> _itemSource = new ObservableCollection<KeyValuePair<TKey, TValue>>();
        private int _selectedIndex = -1;

        public KeyValueSelectorVm()
        {
        }

        public KeyValueSelectorVm(IEnumerable<KeyValuePair<TKey, TValue>> items, int selectedIndex = 0)
        {
            SetValue(items);
            SelectedIndex = _itemSource.Count == 0 ? -1 : selectedIndex;
        }

        public ObservableCollection<KeyValuePair<TKey, TValue>> ItemSource
        {
            get { return _itemSource; }
            set
            {
                _itemSource = value ?? new ObservableCollection<KeyValuePair<TKey, TValue>>();
                NotifyPropertyChanged("ItemSource");
            }
        }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
                NotifyPropertyChanged("SelectedValue");
            }
        }

        public KeyValuePair<TKey, TValue> SelectedValue
        {
            get { return _selectedIndex >= 0 && _selectedIndex < _itemSource.Count ? _itemSource[_selectedIndex] : default(KeyValuePair<TKey, TValue>); }
            set { SelectedIndex = _itemSource.IndexOf(value); }
        }

        public void AddValue(KeyValuePair<TKey, TValue> item)
        {
            _itemSource.Add(item);
            NotifyPropertyChanged("ItemSource");
        }

        public void AddValue(TKey key, TValue value)
        {
            AddValue(new KeyValuePair<TKey, TValue>(key, value));
        }

        public void SetValue(IEnumerable<KeyValuePair<TKey, TValue>> items)
        {
            var list = items == null ? new List<KeyValuePair<TKey, TValue>>() : items.ToList();
            _itemSource.Clear();
            foreach (var item in list)
                _itemSource.Add(item);
            if (_selectedIndex >= _itemSource.Count)
                _selectedIndex = _itemSource.Count - 1;
            NotifyPropertyChanged("ItemSource");
        }

        /// <summary>Selects the first entry with <paramref name="value"/>.</summary>
        public void SelectValue(TValue value)
        {
            var match = _itemSource.Where(x => EqualityComparer<TValue>.Default.Equals(x.Value, value)).ToList();
            SelectedIndex = match.Count == 0 ? -1 : _itemSource.IndexOf(match[0]);
        }

        public KeyValueSelectorVm<TKey, TValue> Clone()
        {
            return new KeyValueSelectorVm<TKey, TValue>(_itemSource.ToList(), _selectedIndex);
        }
    }

    /// <summary>
    /// A list of values from which several may be chosen.
    /// </summary>
    public class MultiSelectorVm<T> : BaseVm
    {
        private int _selectedIndex = -1;

        public MultiSelectorVm()
        {
            ItemSource = new ObservableCollection<T>();
            SelectedItems = new ObservableCollection<T>();
            SelectedItems.CollectionChanged += (s, e) => NotifyPropertyChanged("SelectedItems");
        }

        public ObservableCollection<T> ItemSource { get; private set; }

        public ObservableCollection<T> SelectedItems { get; private set; }

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                if (_selectedIndex == value)
                    return;
                _selectedIndex = value;
                NotifyPropertyChanged("SelectedIndex");
                NotifyPropertyChanged("SelectedValue");
            }
        }

        public T SelectedValue
        {
            get { return _selectedIndex >= 0 && _selectedIndex < ItemSource.Count ? ItemSource[_selectedIndex] : default(T); }
        }
    }
}

namespace TeltaTro.RasterEngine.UI.ViewModels
{
    /// <summary>A raster open in the host as the raster menus see it: its file, its kind and the kind of each field.</summary>
    public class RasterItem
    {
        private readonly Dictionary<int, TeltaTro.RasterEngine.Common.RasterFieldType> _fieldTypes = new Dictionary<int, TeltaTro.RasterEngine.Common.RasterFieldType>();

        public RasterItem()
        {
        }

        /// <summary>The item of a loaded raster: its file, kind and field kinds by field index.</summary>
        public RasterItem(RasterViewModel raster)
        {
            RasterItemFullName = raster.FileName;
            RasterImageType = raster.RasterImageType;
            foreach (var field in raster.FieldList)
                _fieldTypes[field.FieldIndex] = field.FieldType;
        }

        public string RasterItemFullName { get; set; }

        public Models.RasterItemType RasterImageType { get; set; }

        /// <summary>The kind of each field, by field index.</summary>
        public Dictionary<int, TeltaTro.RasterEngine.Common.RasterFieldType> GetRasterItemFieldTypes()
        {
            return new Dictionary<int, TeltaTro.RasterEngine.Common.RasterFieldType>(_fieldTypes);
        }

        /// <summary>
        /// The kind of a raster from its driver and field kinds: vector data, an image (image, palette or RGB
        /// fields), a grid, or a plain raster when no driver reads it.
        /// </summary>
        public static Models.RasterItemType GetItemType(string driverId, IEnumerable<TeltaTro.RasterEngine.Common.RasterFieldType> fieldTypes)
        {
            if (string.IsNullOrEmpty(driverId))
                return Models.RasterItemType.Raster;
            var types = fieldTypes.ToList();
            if (types.Contains(TeltaTro.RasterEngine.Common.RasterFieldType.Vector))
                return Models.RasterItemType.Vector;
            if (types.Any(t => t == TeltaTro.RasterEngine.Common.RasterFieldType.Image || t == TeltaTro.RasterEngine.Common.RasterFieldType.ImagePalette || t == TeltaTro.RasterEngine.Common.RasterFieldType.RGB))
                return Models.RasterItemType.Image;
            return Models.RasterItemType.Grid;
        }
    }
}
