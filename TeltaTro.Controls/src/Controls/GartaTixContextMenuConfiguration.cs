using System.Xml.Serialization;
using System.Collections.Generic;
namespace TeltaTro.Controls
{
	/// <summary>
	/// GartaTix ContextMenu Class
	/// </summary>
	public class GartaTixContextMenu
	{
		/// <summary>
		/// Gets or sets the name of the menu.
		/// </summary>
		/// <value>The name of the menu.</value>
		[XmlAttribute("Name")]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the menu items.
		/// </summary>
		/// <value>The menu items.</value>
		public List<ContextMenuItem> MenuItems { get; set; }
	}

	/// <summary>
	/// ContextMenuItem Class
	/// </summary>
	public class ContextMenuItem
	{
		/// <summary>
		/// Gets or sets the command id.
		/// </summary>
		/// <value>The command id.</value>
		[XmlAttribute("CommandId")]
		public int CommandId { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>The name.</value>
		[XmlAttribute("Name")]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ContextMenuItem"/> is checked.
		/// </summary>
		/// <value><c>true</c> if checked; otherwise, <c>false</c>.</value>
		[XmlAttribute("Checked")]
		public bool Checked { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="ContextMenuItem"/> is checkable.
		/// </summary>
		/// <value><c>true</c> if checkable; otherwise, <c>false</c>.</value>
		[XmlAttribute("Checkable")]
		public bool Checkable { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether this instance is separator.
		/// </summary>
		/// <value><c>true</c> if this instance is separator; otherwise, <c>false</c>.</value>
		[XmlAttribute("Separator")]
		public bool IsSeparator { get; set; }

		/// <summary>
		/// Gets or sets the sub menu items.
		/// </summary>
		/// <value>The sub menu items.</value>
		public List<ContextMenuItem> SubMenuItems { get; set; }
	}
}
