/*
 * Supplies the label and tooltip for the customize-style command, worded by the theme type passed
 * to the constructor. The Label and ToolTip getters both branch on that stored type each time they
 * are read.
 */
using TeltaTro.Commands;
using System.Windows.Controls;
using TeltaTro.MelsaNex.Dialogs;
using Resources = TeltaTro.Controls.Properties.Resources;

namespace TeltaTro.Controls
{
    public class CustomizeStyleViewModel : ViewModelBase
    {
        public CustomizeStyleViewModel(ThemeType themeType)
        {
            _themeType = themeType;
        }
        public ThemeCommand CustomizeThemeStyle => ThemeCommands.ThmCustomize;

        /// <summary>
        /// The RangeTheme initializer runs before the constructor body, which overwrites it, so the
        /// stored type is whatever the caller passed.
        /// </summary>
        private readonly ThemeType _themeType = ThemeType.RangeTheme;

        public string Label
        {
            get
            {
                // Only range, pie, bar and values themes get the style label; any other type
                // yields an empty label.
                string label = string.Empty;

                //check for the individual, bar, pie and range themes
                if (ThemeType.RangeTheme == _themeType 
						|| ThemeType.PieTheme == _themeType 
						|| ThemeType.BarTheme == _themeType
						|| ThemeType.ValuesTheme == _themeType)
                {
                    label = Resources.Command_ThemeStyle_Style_Label;
                }
                return label;
            }
        }


        public ToolTip ToolTip
        {
            get
            {
				// A theme type outside the four branches leaves both strings empty, and the screen
				// tip is still built with them.
				string description = string.Empty;
				string text = string.Empty;
				if (_themeType == ThemeType.RangeTheme)
				{
					description = Resources.Command_ThemeStyle_Range_ToolTip_Description;
					text = Resources.Command_ThemeStyle_Range_ToolTip_Text;
				}
				else if(ThemeType.PieTheme == _themeType)
				{
					description = Resources.Command_ThemeStyle_Pie_ToolTip_Description;
					text = Resources.Command_ThemeStyle_Pie_ToolTip_Text;
				}
				else if (ThemeType.BarTheme == _themeType)
				{
					description = Resources.Command_ThemeStyle_Bar_ToolTip_Description;
					text = Resources.Command_ThemeStyle_Bar_ToolTip_Text;
				}
				else if (_themeType == ThemeType.ValuesTheme)
				{
					description = Resources.Command_ThemeStyle_Individual_ToolTip_Description;
					text = Resources.Command_ThemeStyle_Individual_ToolTip_Text;
				}
				// The licensing disabled text is passed as the disabled message whatever the theme
				// type.
				return TeltaTroCommand.GetScreenTip(CustomizeThemeStyle,  description, text,
				string.Empty, Resources.ToolTip_DisabledText_Licensing);
            }
        }
    }
}
