/*
 * Serializable record pairing a window's title and type with its Syncfusion docking parameters.
 */
using System.Xml.Serialization;
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;

namespace GartaTix
{
    public class TeltaTroDockingParams
    {
        [XmlAttribute("Title")]
        public string Title { get; set; }

        [XmlAttribute("WindowType")]
        public WindowType WindowType { get; set; }

        /// <summary>
        /// With no XmlAttribute on it, XmlSerializer writes this as a child element instead of an
        /// attribute.
        /// </summary>
        public DockingParams DockingParams { get; set; }
    }
}
