namespace GartaTix.Properties {
    
    // The two window-tab tooltips that WindowToolTipConverter reads and the other Resources files lack.
    public partial class Resources {
        
        public static string Window_Close_Tooltip {
            get {
                return ResourceManager.GetString("Window_Close_Tooltip", resourceCulture);
            }
        }
        
        public static string Window_Hide_Tooltip {
            get {
                return ResourceManager.GetString("Window_Hide_Tooltip", resourceCulture);
            }
        }
    }
}
