using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using TeltaTro.RasterEngine.UI.Resources;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>
    /// One row of the property grid, as handed to an <see cref="IDataFilter"/>.
    /// </summary>
    public interface IPropertyItem
    {
        /// <summary>Identifier from <see cref="PropertyIdAttribute"/> (the property name when none is given).</summary>
        string PropertyId { get; }

        /// <summary>Displayed name: the text of the DisplayName resource key.</summary>
        string PropertyName { get; }

        /// <summary>Displayed category: the text of the Category resource key.</summary>
        string PropertyCategory { get; }

        /// <summary>The DisplayName resource key.</summary>
        string PropertyLabel { get; }

        IPropertyItem ParentItem { get; }

        Type PropertyType { get; }

        object PropertyValue { get; }
    }

    /// <summary>
    /// Lets a filter hide the row it is asked about.
    /// </summary>
    public class DataFilterEventArgs : EventArgs
    {
        public bool IsHidden { get; set; }
    }

    /// <summary>
    /// Decides which rows of a property grid are hidden. <paramref name="selectedObject"/> is the
    /// object that owns the row's property.
    /// </summary>
    public interface IDataFilter
    {
        void Filter(object selectedObject, IPropertyItem item, DataFilterEventArgs args);
    }

    /// <summary>
    /// How a row is laid out by the grid.
    /// </summary>
    public enum ItemDisplayPanelType
    {
        StackPanel,
        CustomRowPanel,
        ExpanderPanel,
        Child
    }

    /// <summary>
    /// Gives a grid row its identifier, used by the data filters.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false)]
    public sealed class PropertyIdAttribute : Attribute
    {
        public PropertyIdAttribute(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    /// <summary>
    /// One property of a view model shown in the grid. Properties whose type is a class of the
    /// view models (not a string, collection or value) carry their own properties as children.
    /// </summary>
    public class PropertyGridItem : IPropertyItem
    {
        private readonly List<PropertyGridItem> _children = new List<PropertyGridItem>();

        protected PropertyGridItem()
        {
        }

        public PropertyGridItem(object owner, PropertyDescriptor descriptor, PropertyGridItem parent)
        {
            Owner = owner;
            Descriptor = descriptor;
            ParentItem = parent;
            PropertyType = descriptor.PropertyType;

            var idAttribute = descriptor.Attributes[typeof(PropertyIdAttribute)] as PropertyIdAttribute;
            PropertyId = idAttribute != null ? idAttribute.Id : descriptor.Name;

            var display = descriptor.Attributes[typeof(DisplayNameAttribute)] as DisplayNameAttribute;
            PropertyLabel = display != null && !string.IsNullOrEmpty(display.DisplayName) ? display.DisplayName : descriptor.Name;
            PropertyName = Strings.ResourceManager.GetString(PropertyLabel) ?? PropertyLabel;

            var category = descriptor.Attributes[typeof(CategoryAttribute)] as CategoryAttribute;
            string categoryKey = category != null ? category.Category : string.Empty;
            PropertyCategory = string.IsNullOrEmpty(categoryKey) ? string.Empty : (Strings.ResourceManager.GetString(categoryKey) ?? categoryKey);

            IsReadOnly = descriptor.IsReadOnly;
        }

        public object Owner { get; protected set; }

        /// <summary>The object whose property this row shows.</summary>
        public object Instance
        {
            get { return Owner; }
        }

        public PropertyDescriptor Descriptor { get; private set; }

        public string PropertyId { get; protected set; }

        public string PropertyName { get; protected set; }

        public string PropertyCategory { get; protected set; }

        public string PropertyLabel { get; protected set; }

        public IPropertyItem ParentItem { get; private set; }

        public Type PropertyType { get; protected set; }

        public bool IsReadOnly { get; private set; }

        public bool IsHidden { get; set; }

        public bool IsExpandedByDefault { get; set; }

        public List<PropertyGridItem> Children
        {
            get { return _children; }
        }

        public virtual object PropertyValue
        {
            get { return Descriptor == null || Owner == null ? null : Descriptor.GetValue(Owner); }
            set
            {
                if (Descriptor != null && Owner != null && !Descriptor.IsReadOnly)
                    Descriptor.SetValue(Owner, value);
            }
        }

        /// <summary>
        /// Builds the rows of <paramref name="owner"/>: every browsable public property, in the
        /// order of their <see cref="CategoryAttribute"/> first appearance, nested view models
        /// expanded into children.
        /// </summary>
        public static List<PropertyGridItem> BuildItems(object owner, PropertyGridItem parent, int depth = 0)
        {
            var items = new List<PropertyGridItem>();
            if (owner == null || depth > 6)
                return items;

            foreach (PropertyDescriptor descriptor in TypeDescriptor.GetProperties(owner, new Attribute[] { BrowsableAttribute.Yes }))
            {
                if (descriptor.Attributes[typeof(DisplayNameAttribute)] == null && descriptor.Attributes[typeof(PropertyIdAttribute)] == null)
                    continue;

                var item = new PropertyDescriptorGridItem(owner, descriptor, parent);
                if (IsNested(descriptor.PropertyType))
                {
                    object value = null;
                    try
                    {
                        value = descriptor.GetValue(owner);
                    }
                    catch (Exception)
                    {
                    }

                    item.Children.AddRange(BuildItems(value, item, depth + 1));
                }

                items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// Applies <paramref name="filter"/> to every row and its children; the owner of each row
        /// is passed as the selected object.
        /// </summary>
        public static void ApplyFilter(IEnumerable<PropertyGridItem> items, IDataFilter filter)
        {
            foreach (var item in items)
            {
                var args = new DataFilterEventArgs();
                if (filter != null)
                    filter.Filter(item.Owner, item, args);
                item.IsHidden = args.IsHidden;
                ApplyFilter(item.Children, filter);
            }
        }

        private static bool IsNested(Type type)
        {
            if (type == null || type.IsValueType || type == typeof(string) || type.IsArray)
                return false;
            if (typeof(System.Collections.IEnumerable).IsAssignableFrom(type))
                return false;
            return type.Namespace != null && type.Namespace.StartsWith("TeltaTro.RasterEngine.UI.ViewModels", StringComparison.Ordinal)
                   && TypeDescriptor.GetProperties(type).Cast<PropertyDescriptor>().Any(p => p.Attributes[typeof(DisplayNameAttribute)] != null || p.Attributes[typeof(PropertyIdAttribute)] != null);
        }

        public override string ToString()
        {
            return PropertyId;
        }
    }

    /// <summary>
    /// A row made from a property descriptor of its owner.
    /// </summary>
    public class PropertyDescriptorGridItem : PropertyGridItem
    {
        public PropertyDescriptorGridItem(object owner, PropertyDescriptor descriptor, PropertyGridItem parent)
            : base(owner, descriptor, parent)
        {
        }
    }

    /// <summary>
    /// The top row of a grid: its value is the grid's selected object.
    /// </summary>
    public class RootPropertyGridItem : PropertyGridItem
    {
        private readonly object _selectedObject;

        public RootPropertyGridItem(object selectedObject)
        {
            _selectedObject = selectedObject;
            Owner = selectedObject;
            PropertyId = "Root";
            PropertyLabel = string.Empty;
            PropertyName = string.Empty;
            PropertyCategory = string.Empty;
            PropertyType = selectedObject == null ? typeof(object) : selectedObject.GetType();
            Children.AddRange(BuildItems(selectedObject, this));
        }

        public override object PropertyValue
        {
            get { return _selectedObject; }
            set { }
        }
    }
}
