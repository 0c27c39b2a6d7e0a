using System;
using System.Xml.Linq;
using TeltaTro.RasterEngine.OM;
using TeltaTro.RasterEngine.UI.Addin.Utililty;
using TeltaTro.Types;

namespace TeltaTro.RasterEngine.UI.Addin
{
    public partial class AddInRibbon
    {
        /// <summary>
        /// Puts a ribbon element's command into a host context menu as well: a menu item with the element's caption
        /// and icon at <paramref name="index"/>, served by a new instance of the element's command.
        /// </summary>
        /// <param name="el">The ribbon element (Name, Caption, SmallIcon, Command, CommandParameter)</param>
        /// <param name="menuId">The host context menu</param>
        /// <param name="anchorCaption">The caption of the host item the new item is placed by</param>
        /// <param name="index">The position of the new item</param>
        private void CustomizeContextMenu(XElement el, ContextMenuId menuId, string anchorCaption, int index)
        {
            var contextMenu = MiApplication.MiApp.ContextMenus.GetContextMenu(menuId);
            if (contextMenu == null)
                return;

            var captionId = el.Attribute("Caption") != null ? el.Attribute("Caption").Value : el.Attribute("Name").Value;
            var caption = Resources.Strings.ResourceManager.GetString(captionId);
            if (string.IsNullOrEmpty(caption))
                caption = captionId;

            var menuItem = contextMenu.Controls.Insert(index, el.Attribute("Name").Value + "_" + menuId, caption, ControlType.MenuItem) as IRibbonButtonControl;
            if (menuItem == null)
                return;
            if (el.Attribute("SmallIcon") != null)
                menuItem.SmallIcon = Helper.GetImagePathUri(el.Attribute("SmallIcon").Value);
            if (el.Attribute("CommandParameter") != null)
                menuItem.CommandParameter = el.Attribute("CommandParameter").Value;

            var commandType = Type.GetType("TeltaTro.RasterEngine.UI.Addin.Commands." + el.Attribute("Command").Value + "`1");
            if (commandType != null)
                Activator.CreateInstance(commandType.MakeGenericType(typeof(IRibbonButtonControl)), _thisAddIn, MiApplication.MiApp, menuItem);
        }
    }
}
