using System.Windows.Media;
using TeltaTro.Application;
using TeltaTro.MelsaNex.Controllers;
using TeltaTro.MelsaNex.Preferences;

namespace GartaTix
{
    /// <summary>
    /// The shell's controller of the MapBasic window: gives the view the font of the preferences,
    /// and hands it every command the core posts to be shown until the core closes the window.
    /// </summary>
    internal class MapBasicController : IMapBasicController
    {
        private readonly IMapBasicView _view;
        private readonly int _windowId;

        public MapBasicController(IMapBasicView view, int windowId)
        {
            _view = view;
            _windowId = windowId;
            TeltaTroCore.PostCommand += _view.EventsOnPostCommand;
            TeltaTroCore.WindowClosed += OnCoreWindowClosed;
        }

        /// <summary>Applies the MapBasic window font of the preferences to the view.</summary>
        public void SetFont()
        {
            var prefs = ProPrefs.WorkspaceExplorer;
            _view.SetFont(prefs.MapBasicFontFamily, prefs.MapBasicFontSize, prefs.MapBasicFontItalic, prefs.MapBasicFontBold,
                (Color)ColorConverter.ConvertFromString(prefs.MapBasicFontColor));
        }

        private void OnCoreWindowClosed(CoreWindow window)
        {
            if (window.Id == _windowId)
            {
                TeltaTroCore.PostCommand -= _view.EventsOnPostCommand;
                TeltaTroCore.WindowClosed -= OnCoreWindowClosed;
            }
        }
    }
}
