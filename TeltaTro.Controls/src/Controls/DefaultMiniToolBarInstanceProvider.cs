/*
 * Chooses between the map and layout mini toolbar variants from a customization type. GetInstance
 * pulls the live customizable toolbar out of the application's context menus, and
 * GetViewModelInstance creates the matching view model. Mapper selects the map variant, and every
 * other type value falls to the layout variant.
 */
using TeltaTro.Types;
using Syncfusion.Windows.Tools.Controls;

namespace TeltaTro.Controls
{
    public class DefaultMiniToolBarInstanceProvider
    {
        public ICustomizableMiniToolBar GetInstance(MiniToolBarCustomizationType miniToolBarCustomizationType, ITeltaTroApplication teltaTroApplication)
        {
            ICustomizableMiniToolBar retVal = null;
            // Returns null when the context-menu toolbar is not a MiniToolbar or when its first
            // item does not implement ICustomizableMiniToolBar.
            if (miniToolBarCustomizationType == MiniToolBarCustomizationType.Mapper)
            {
                //Get the Map Mini ToolBar From TeltaTro.
                var mini = teltaTroApplication.ContextMenus.MapMiniToolBar as MiniToolbar;
                if (mini != null)
                    retVal = mini.Items[0] as ICustomizableMiniToolBar;
            }
            else
            {
                //Get the Layout MiniToolBar From TeltaTro
                var mini = teltaTroApplication.ContextMenus.LayoutMiniToolBar as MiniToolbar;
                if (mini != null)
                    retVal = mini.Items[0] as ICustomizableMiniToolBar;
            }
            return retVal;
        }

        public MiniToolBarCustomizationViewModel GetViewModelInstance(MiniToolBarCustomizationType miniToolBarCustomizationType)
        {
            return miniToolBarCustomizationType == MiniToolBarCustomizationType.Mapper
                       ? new MapperMiniToolbarViewModel(miniToolBarCustomizationType)
                       : new LayoutMiniToolbarViewModel(miniToolBarCustomizationType);
        }
    }
}
