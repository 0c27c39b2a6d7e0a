using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace TeltaTro.ThreeD.Api
{
    /// <summary>
    /// Overrides Description attribute so that it can call into resource manager to get strings based on passed key string
    /// </summary>
    public class LocalizedDescriptionAttribute : DescriptionAttribute
    {
        private readonly string _resourceKeyDescription;
        private readonly string _resourceKeyToolTip;
        private readonly ResourceManager _resourceManager;
        /// <summary>
        /// Description constructor
        /// </summary>
        /// <param name="resourceKeyDesc">Resource Key for the property Description</param>
        /// <param name="resourceKeyToolTip">Resource Key for the property ToolTip</param>
        /// <param name="resourceType">Type of C# resource object</param>
        public LocalizedDescriptionAttribute(string resourceKeyDesc, string resourceKeyToolTip = null,
            Type resourceType = null)
        {
            _resourceKeyDescription = resourceKeyDesc;
            _resourceKeyToolTip = resourceKeyToolTip;
                            // Falls back to the add-in's own resources. It is replaced only when
                            // resourceType has a static ResourceManager property that returns a
                            // ResourceManager; otherwise the default stays in use.
                            _resourceManager = Properties.Resources.ResourceManager;
            if (resourceType != null)
            {
                // Found by reflection because attribute arguments can only be constants or types,
                // so the resource class arrives as a Type. GetValue(null) reads it as a static
                // property.
                var property = resourceType.GetProperty("ResourceManager",
                    BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                var value = property?.GetValue(null) as ResourceManager;
                if (value != null)
                {
                    _resourceManager = value;
                }
            }
        }

        /// <summary>
        /// Gets the Description. Calls in to resource manager.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public override string Description
        {
            get
            {
                // Null when no key was given. GetString also returns null for a key the resources
                // lack.
                string desc = null;
                if (_resourceKeyDescription != null)
                {                                  
                    desc = _resourceManager.GetString(_resourceKeyDescription);
                }
                return desc;
            }
        }

        /// <summary>
        /// Gets the tool tip.
        /// </summary>
        /// <value>
        /// The tool tip.
        /// </value>
        public string ToolTip
        {
            get
            {
                // Same rule as Description: no key or an unknown key gives null.
                string desc = null;
                if (_resourceKeyToolTip != null)
                {                  
                    desc = _resourceManager.GetString(_resourceKeyToolTip);
                }
                return desc;
            }
        }
    }
}
