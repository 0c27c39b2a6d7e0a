// Stand-in for the host's context menus (NativeContextMenus): the context menus and mini toolbars
// that the native engine builds for its windows. The stand-in keeps one control group per menu,
// which add-ins fill, and the mini toolbar controls that the shell hands it.
using System.Collections.Generic;
using TeltaTro.Types;

namespace TeltaTro.Application
{
    public partial class NativeContextMenus : IContextMenus
    {
        private readonly Dictionary<ContextMenuId, TeltaTroControlGroup> _menus = new Dictionary<ContextMenuId, TeltaTroControlGroup>();

        public IContextMenu GetContextMenu(ContextMenuId menuId)
        {
            TeltaTroControlGroup menu;
            if (!_menus.TryGetValue(menuId, out menu))
            {
                menu = new TeltaTroControlGroup(menuId.ToString(), menuId.ToString());
                _menus.Add(menuId, menu);
            }
            return menu;
        }

        /// <summary>The map window's mini toolbar control, set by the shell that builds it.</summary>
        public object MapMiniToolBar { get; set; }

        /// <summary>The layout window's mini toolbar control, set by the shell that builds it.</summary>
        public object LayoutMiniToolBar { get; set; }

        /// <summary>The mini toolbars are the shell's controls; the stand-in core draws none of its own to rotate.</summary>
        public void RotateMapperMiniToolbar()
        {
        }

        public void RotateLayoutMiniToolbar()
        {
        }
    }
}
