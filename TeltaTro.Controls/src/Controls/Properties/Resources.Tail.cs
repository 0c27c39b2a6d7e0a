/*
 * Adds string properties to the partial Resources class; each one, on every read, looks up the
 * resource whose key equals the property's own name in resourceCulture through the class's
 * ResourceManager. Nothing is cached, so a change to resourceCulture shows on the next read. A
 * null resourceCulture makes ResourceManager use the current UI culture, and a key that no
 * resource set holds yields null rather than an exception.
 */
namespace TeltaTro.Controls.Properties
{
    // The strings the code uses after VariableType_Values_Description that the generated part files lack.
    public partial class Resources
    {
        /// <summary>
        /// The quoted key, not the property name, is what the resource table is searched for, so
        /// renaming a property must leave its key string unchanged or the getter returns null.
        /// </summary>
        public static string VariableType_Window_Description => ResourceManager.GetString("VariableType_Window_Description", resourceCulture);

        public static string VariableType_Window_Prompt => ResourceManager.GetString("VariableType_Window_Prompt", resourceCulture);

        public static string Warning_Table_In_Use => ResourceManager.GetString("Warning_Table_In_Use", resourceCulture);

        public static string WelcomeWindow_GettingStarted_Text => ResourceManager.GetString("WelcomeWindow_GettingStarted_Text", resourceCulture);

        public static string WelcomeWindow_ProgramSelectDialog_Title => ResourceManager.GetString("WelcomeWindow_ProgramSelectDialog_Title", resourceCulture);

        /// <summary>
        /// The getter does no formatting and returns the stored text as it is, so the caller
        /// supplies any arguments the text expects.
        /// </summary>
        public static string WelcomeWindow_ResourceBar_SubscriptionPlan_Format => ResourceManager.GetString("WelcomeWindow_ResourceBar_SubscriptionPlan_Format", resourceCulture);

        public static string WelcomeWindow_ResourceBar_VersionMessage_Text => ResourceManager.GetString("WelcomeWindow_ResourceBar_VersionMessage_Text", resourceCulture);

        public static string WelcomeWindow_TabSelectDialog_Title => ResourceManager.GetString("WelcomeWindow_TabSelectDialog_Title", resourceCulture);

        public static string WelcomeWindow_TeltaTroNews_Text => ResourceManager.GetString("WelcomeWindow_TeltaTroNews_Text", resourceCulture);

        public static string WelcomeWindow_Title => ResourceManager.GetString("WelcomeWindow_Title", resourceCulture);

        public static string WelcomeWindow_WorSelectDialog_Title => ResourceManager.GetString("WelcomeWindow_WorSelectDialog_Title", resourceCulture);

        public static string WindowStatePreferences_DeleteDockingState_Notification => ResourceManager.GetString("WindowStatePreferences_DeleteDockingState_Notification", resourceCulture);

        public static string WindowStatePreferences_DeleteRibbonState_Notification => ResourceManager.GetString("WindowStatePreferences_DeleteRibbonState_Notification", resourceCulture);

        public static string WindowStatePreferences_SaveDockingState_Notification => ResourceManager.GetString("WindowStatePreferences_SaveDockingState_Notification", resourceCulture);

        public static string WindowStatePreferences_SaveRibbonState_Notification => ResourceManager.GetString("WindowStatePreferences_SaveRibbonState_Notification", resourceCulture);

        /// <summary>
        /// These three message texts are separate keys, and each getter reads only its own entry,
        /// so ResourceManager's fallback to parent cultures applies to each string on its own.
        /// </summary>
        public static string WorkspacePreferences_MsgBox_ValueBetween => ResourceManager.GetString("WorkspacePreferences_MsgBox_ValueBetween", resourceCulture);

        public static string WorkspacePreferences_MsgBox_ValueGreater => ResourceManager.GetString("WorkspacePreferences_MsgBox_ValueGreater", resourceCulture);

        public static string WorkspacePreferences_MsgBox_ValueLesser => ResourceManager.GetString("WorkspacePreferences_MsgBox_ValueLesser", resourceCulture);

        public static string YouTube_FallbackVideoTitle => ResourceManager.GetString("YouTube_FallbackVideoTitle", resourceCulture);

        public static string YouTube_FallbackVideoToolTip => ResourceManager.GetString("YouTube_FallbackVideoToolTip", resourceCulture);
    }
}
