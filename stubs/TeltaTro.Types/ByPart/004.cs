// Stand-in for the host's TeltaTro.Types SDK helpers that the 3D add-in (004) uses: the wait dialog shown
// while rasters are converted (text, progress message, optional Cancel), a layer's label settings, and the
// properties of a theme of each kind (the engine answers a range, individual-value or graduated-symbol theme's own).
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;

namespace TeltaTro.Types
{
    /// <summary>
    /// A small "please wait" window over the owner. SetText updates the message and returns true
    /// once the user has pressed Cancel, so the caller can stop its work.
    /// </summary>
    public partial class WaitDialogHandler
    {
        private Window _window;
        private TextBlock _text;
        private Button _cancel;
        private bool _cancelled;

        public void Start(string title, string waitText, IntPtr owner, bool showCancel)
        {
            Stop();
            _cancelled = false;
            _text = new TextBlock { Text = waitText, Margin = new Thickness(24, 16, 24, 8), MinWidth = 240 };
            _cancel = new Button { Content = "Cancel", Margin = new Thickness(8), MinWidth = 75, HorizontalAlignment = HorizontalAlignment.Right };
            _cancel.Click += (s, e) => _cancelled = true;
            _cancel.Visibility = showCancel ? Visibility.Visible : Visibility.Collapsed;
            var panel = new StackPanel();
            panel.Children.Add(_text);
            panel.Children.Add(_cancel);
            _window = new Window
            {
                Title = title,
                WindowStyle = WindowStyle.ToolWindow,
                ResizeMode = ResizeMode.NoResize,
                SizeToContent = SizeToContent.WidthAndHeight,
                ShowInTaskbar = false,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Content = panel
            };
            if (owner != IntPtr.Zero)
                new WindowInteropHelper(_window).Owner = owner;
            _window.Show();
        }

        /// <summary>Sets the message; returns true if the user asked to cancel.</summary>
        public bool SetText(string waitText)
        {
            return SetText(null, waitText);
        }

        /// <summary>Sets the title (when not null) and the message; returns true if the user asked to cancel.</summary>
        public bool SetText(string title, string waitText)
        {
            if (_window != null)
            {
                if (title != null)
                    _window.Title = title;
                if (waitText != null)
                    _text.Text = waitText;
            }
            return _cancelled;
        }

        public void ShowCancel(bool show)
        {
            if (_cancel != null)
                _cancel.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
        }

        public void Stop()
        {
            if (_window == null)
                return;
            _window.Close();
            _window = null;
        }
    }
}

namespace TeltaTro.Types.Data
{
    /// <summary>Where a label sits around its anchor point (MapBasic numbering: centre, then top-left to bottom-right).</summary>
    public enum LabelPosition
    {
        Center,
        TopLeft,
        Top,
        TopRight,
        Left,
        Right,
        BottomLeft,
        Bottom,
        BottomRight
    }

    /// <summary>A layer's label settings as the engine reports them.</summary>
    public partial interface ILabelProperties
    {
        string Expression { get; }
        ThemeStyle StyleOverride { get; }
        int Translucency { get; }
        LabelPosition LabelPosition { get; }
        int LabelOffset { get; }
        int LabelLines { get; }
        bool Abbreviation { get; }
        bool AllowCallouts { get; }
        bool AllowDuplicates { get; }
        bool AllowOverlap { get; }
        bool AutoPosition { get; }
        bool AutoSizes { get; }
        bool LabelCurvedBestPosition { get; }
        bool LabelCurvedFallback { get; }
        int LabelCurvedOverhangPercentage { get; }
        int LabelOrientation { get; }
        int MaxLabelCount { get; }
        bool PartialLableObjects { get; }
        int PositionRetry { get; }
        bool SuppressIfNoFit { get; }
    }

    /// <summary>Plain label settings record (the stand-in keeps what is set).</summary>
    public partial class LabelPropertiesInfo : ILabelProperties
    {
        public string Expression { get; set; }
        public ThemeStyle StyleOverride { get; set; } = new ThemeStyle();
        public int Translucency { get; set; }
        public LabelPosition LabelPosition { get; set; }
        public int LabelOffset { get; set; }
        public int LabelLines { get; set; }
        public bool Abbreviation { get; set; }
        public bool AllowCallouts { get; set; }
        public bool AllowDuplicates { get; set; }
        public bool AllowOverlap { get; set; }
        public bool AutoPosition { get; set; }
        public bool AutoSizes { get; set; }
        public bool LabelCurvedBestPosition { get; set; }
        public bool LabelCurvedFallback { get; set; }
        public int LabelCurvedOverhangPercentage { get; set; }
        public int LabelOrientation { get; set; }
        public int MaxLabelCount { get; set; }
        public bool PartialLableObjects { get; set; }
        public int PositionRetry { get; set; }
        public bool SuppressIfNoFit { get; set; }
    }

    public partial interface IDisplayLayer
    {
        ILabelProperties LabelProperties { get; }
    }

    public partial class Layer
    {
        public ILabelProperties LabelProperties { get; set; } = new LabelPropertiesInfo();
    }

    /// <summary>Properties of a theme of another kind than the three below.</summary>
    public class ThemeKindProperties : IThemeProperties
    {
        public IList<string> ThemeExpression { get; } = new List<string>();
        public bool IgnoreZerosOrNull { get; set; }
        public ThemeStyle DefaultStyle { get; set; } = new ThemeStyle();
        public ThemeVaryStyle VaryStyle { get; set; }
    }

    public class RangeThemeProperties : ThemeKindProperties, IRangeThemeProperties
    {
        public double RoundBy { get; set; }
        public RangeDistributionMethodType RangeDistributionMethodType { get; set; }
    }

    public class IndividualValueThemeProperties : ThemeKindProperties, IIndividualValueThemeProperties
    {
    }

    /// <summary>A graduated-symbol theme's properties: its symbol is its default style.</summary>
    public class GraduatedSymbolThemeProperties : ThemeKindProperties, IGraduatedSymbolThemeProperties
    {
        public ThemeStyle SymbolStyleClause => DefaultStyle;
        public ThemeStyle NegativeSymbolStyleClause { get; set; } = new ThemeStyle();
        public GraduationMethodVaryBy MethodVaryBy { get; set; }
        public bool ShowNegativeValueSymbol { get; set; }
        public double ValueAtMax { get; set; }
    }
}
