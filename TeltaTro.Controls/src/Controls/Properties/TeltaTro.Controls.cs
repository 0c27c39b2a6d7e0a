/*
 * Exposes localized command text as static string properties, each a one-line lookup that passes
 * its own name as the key, together with the class's resourceCulture value, to the ResourceManager
 * member's GetString. Keys follow a Command_<Name>_<Part> scheme, where the part is a Label, a
 * ToolTip_Text, a ToolTip_Description, a KeyGesture, a MenuText or MenuItemText, or a
 * disabled-state tooltip. Nothing is cached here: every read performs a fresh lookup, so the value
 * reflects whatever resourceCulture holds at that moment. Entries run in case-insensitive
 * alphabetical order of their keys, which is why SelectableLabels sits before SelectAll.
 */
namespace TeltaTro.Controls.Properties
{
    public partial class Resources
    {
        /// <summary>
        /// The key literal must stay identical to the property name and to the stored resource
        /// entry; renaming only one of them still compiles but makes the lookup ask for a key the
        /// resources may not hold. RecoverWindows has a Label and both tooltip parts but no
        /// KeyGesture.
        /// </summary>
        public static string Command_RecoverWindows_Label => ResourceManager.GetString("Command_RecoverWindows_Label", resourceCulture);

        /// <summary>
        /// The Description and the ToolTip_Text two properties below are looked up independently,
        /// so a change to one entry's text never affects the other, and a caller showing both
        /// performs two separate lookups.
        /// </summary>
        public static string Command_RecoverWindows_ToolTip_Description => ResourceManager.GetString("Command_RecoverWindows_ToolTip_Description", resourceCulture);

        public static string Command_RecoverWindows_ToolTip_Text => ResourceManager.GetString("Command_RecoverWindows_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RedistricterOptions carries the common three-part set of Label, ToolTip_Description and
        /// ToolTip_Text, with no gesture or menu entry.
        /// </summary>
        public static string Command_RedistricterOptions_Label => ResourceManager.GetString("Command_RedistricterOptions_Label", resourceCulture);

        public static string Command_RedistricterOptions_ToolTip_Description => ResourceManager.GetString("Command_RedistricterOptions_ToolTip_Description", resourceCulture);

        public static string Command_RedistricterOptions_ToolTip_Text => ResourceManager.GetString("Command_RedistricterOptions_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RedistricterWindow is the first command here with a KeyGesture entry. The gesture comes
        /// back as plain text, and turning it into an actual key binding is left to the caller, so
        /// the translated string has to stay in whatever form that caller parses.
        /// </summary>
        public static string Command_RedistricterWindow_KeyGesture => ResourceManager.GetString("Command_RedistricterWindow_KeyGesture", resourceCulture);

        /// <summary>
        /// Label, ToolTip_Description and ToolTip_Text follow the gesture because entries are
        /// ordered by key, not grouped by how the command uses them.
        /// </summary>
        public static string Command_RedistricterWindow_Label => ResourceManager.GetString("Command_RedistricterWindow_Label", resourceCulture);

        public static string Command_RedistricterWindow_ToolTip_Description => ResourceManager.GetString("Command_RedistricterWindow_ToolTip_Description", resourceCulture);

        public static string Command_RedistricterWindow_ToolTip_Text => ResourceManager.GetString("Command_RedistricterWindow_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RedrawOnOff has only a KeyGesture entry, with no Label or tooltip properties beside it,
        /// so code building that command cannot take its display text from this class.
        /// </summary>
        public static string Command_RedrawOnOff_KeyGesture => ResourceManager.GetString("Command_RedrawOnOff_KeyGesture", resourceCulture);

        /// <summary>
        /// RedrawWindow has the full four-entry set of gesture, label and both tooltip parts, and
        /// sorts after RedrawOnOff because "On" precedes "Wi".
        /// </summary>
        public static string Command_RedrawWindow_KeyGesture => ResourceManager.GetString("Command_RedrawWindow_KeyGesture", resourceCulture);

        public static string Command_RedrawWindow_Label => ResourceManager.GetString("Command_RedrawWindow_Label", resourceCulture);

        public static string Command_RedrawWindow_ToolTip_Description => ResourceManager.GetString("Command_RedrawWindow_ToolTip_Description", resourceCulture);

        public static string Command_RedrawWindow_ToolTip_Text => ResourceManager.GetString("Command_RedrawWindow_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RefreshDBMS keeps its uppercase abbreviation inside the key, so the resource entry must
        /// match that exact spelling.
        /// </summary>
        public static string Command_RefreshDBMS_Label => ResourceManager.GetString("Command_RefreshDBMS_Label", resourceCulture);

        public static string Command_RefreshDBMS_ToolTip_Description => ResourceManager.GetString("Command_RefreshDBMS_ToolTip_Description", resourceCulture);

        public static string Command_RefreshDBMS_ToolTip_Text => ResourceManager.GetString("Command_RefreshDBMS_ToolTip_Text", resourceCulture);

        /// <summary>
        /// The command name RefreshGridTexture_3DMap itself contains an underscore, so the part
        /// after the last underscore, not the first, is the part name; code that splits keys on the
        /// first underscore would read this one wrongly.
        /// </summary>
        public static string Command_RefreshGridTexture_3DMap_Label => ResourceManager.GetString("Command_RefreshGridTexture_3DMap_Label", resourceCulture);

        /// <summary>
        /// Two menu suffixes exist: MenuText, used by RefreshGridTexture_3DMap, RemoveAdornment and
        /// RemoveEmbdLegend, and MenuItemText, used by RefreshLegends, RemoveFrames, RunMapBasic,
        /// SaveCosmetic, SaveWindowAs, SelectAllFromSelection and SendToBack. No property maps one
        /// to the other, so callers must use the suffix the command actually has.
        /// </summary>
        public static string Command_RefreshGridTexture_3DMap_MenuText => ResourceManager.GetString("Command_RefreshGridTexture_3DMap_MenuText", resourceCulture);

        public static string Command_RefreshGridTexture_3DMap_ToolTip_Description => ResourceManager.GetString("Command_RefreshGridTexture_3DMap_ToolTip_Description", resourceCulture);

        public static string Command_RefreshGridTexture_3DMap_ToolTip_Text => ResourceManager.GetString("Command_RefreshGridTexture_3DMap_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RefreshLegends has a menu entry under the MenuItemText suffix, alongside its Label and
        /// both tooltip parts.
        /// </summary>
        public static string Command_RefreshLegends_Label => ResourceManager.GetString("Command_RefreshLegends_Label", resourceCulture);

        /// <summary>
        /// This menu string is a separate entry from the Label, so the two can be translated
        /// differently and one can be changed without touching the other.
        /// </summary>
        public static string Command_RefreshLegends_MenuItemText => ResourceManager.GetString("Command_RefreshLegends_MenuItemText", resourceCulture);

        public static string Command_RefreshLegends_ToolTip_Description => ResourceManager.GetString("Command_RefreshLegends_ToolTip_Description", resourceCulture);

        public static string Command_RefreshLegends_ToolTip_Text => ResourceManager.GetString("Command_RefreshLegends_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RefreshOracleTable offers Label and both tooltip parts, with no gesture or menu text.
        /// </summary>
        public static string Command_RefreshOracleTable_Label => ResourceManager.GetString("Command_RefreshOracleTable_Label", resourceCulture);

        public static string Command_RefreshOracleTable_ToolTip_Description => ResourceManager.GetString("Command_RefreshOracleTable_ToolTip_Description", resourceCulture);

        public static string Command_RefreshOracleTable_ToolTip_Text => ResourceManager.GetString("Command_RefreshOracleTable_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RegionStyle has a KeyGesture; as with the other gestures, only the string is supplied
        /// here.
        /// </summary>
        public static string Command_RegionStyle_KeyGesture => ResourceManager.GetString("Command_RegionStyle_KeyGesture", resourceCulture);

        public static string Command_RegionStyle_Label => ResourceManager.GetString("Command_RegionStyle_Label", resourceCulture);

        public static string Command_RegionStyle_ToolTip_Description => ResourceManager.GetString("Command_RegionStyle_ToolTip_Description", resourceCulture);

        public static string Command_RegionStyle_ToolTip_Text => ResourceManager.GetString("Command_RegionStyle_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RegisterTool has only ToolTip_Description and ToolTip_Text, with no Label, so any UI
        /// that needs a label for it must get one from elsewhere.
        /// </summary>
        public static string Command_RegisterTool_ToolTip_Description => ResourceManager.GetString("Command_RegisterTool_ToolTip_Description", resourceCulture);

        public static string Command_RegisterTool_ToolTip_Text => ResourceManager.GetString("Command_RegisterTool_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RemoveAdornment uses the MenuText suffix, not MenuItemText.
        /// </summary>
        public static string Command_RemoveAdornment_Label => ResourceManager.GetString("Command_RemoveAdornment_Label", resourceCulture);

        public static string Command_RemoveAdornment_MenuText => ResourceManager.GetString("Command_RemoveAdornment_MenuText", resourceCulture);

        public static string Command_RemoveAdornment_ToolTip_Description => ResourceManager.GetString("Command_RemoveAdornment_ToolTip_Description", resourceCulture);

        public static string Command_RemoveAdornment_ToolTip_Text => ResourceManager.GetString("Command_RemoveAdornment_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RemoveEmbdLegend is used as it stands in the key; the property and the resource entry
        /// must both keep this spelling for the lookup to find it.
        /// </summary>
        public static string Command_RemoveEmbdLegend_Label => ResourceManager.GetString("Command_RemoveEmbdLegend_Label", resourceCulture);

        public static string Command_RemoveEmbdLegend_MenuText => ResourceManager.GetString("Command_RemoveEmbdLegend_MenuText", resourceCulture);

        public static string Command_RemoveEmbdLegend_ToolTip_Description => ResourceManager.GetString("Command_RemoveEmbdLegend_ToolTip_Description", resourceCulture);

        public static string Command_RemoveEmbdLegend_ToolTip_Text => ResourceManager.GetString("Command_RemoveEmbdLegend_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RemoveFrames has a MenuItemText entry besides its Label and tooltips.
        /// </summary>
        public static string Command_RemoveFrames_Label => ResourceManager.GetString("Command_RemoveFrames_Label", resourceCulture);

        public static string Command_RemoveFrames_MenuItemText => ResourceManager.GetString("Command_RemoveFrames_MenuItemText", resourceCulture);

        public static string Command_RemoveFrames_ToolTip_Description => ResourceManager.GetString("Command_RemoveFrames_ToolTip_Description", resourceCulture);

        public static string Command_RemoveFrames_ToolTip_Text => ResourceManager.GetString("Command_RemoveFrames_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RemoveGuidelines supplies the three-part set only.
        /// </summary>
        public static string Command_RemoveGuidelines_Label => ResourceManager.GetString("Command_RemoveGuidelines_Label", resourceCulture);

        public static string Command_RemoveGuidelines_ToolTip_Description => ResourceManager.GetString("Command_RemoveGuidelines_ToolTip_Description", resourceCulture);

        public static string Command_RemoveGuidelines_ToolTip_Text => ResourceManager.GetString("Command_RemoveGuidelines_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RemoveSelectedFramesContent sorts before RemoveSelectedLayoutItems because "F" precedes
        /// "L"; a new entry belongs at its key's alphabetical position.
        /// </summary>
        public static string Command_RemoveSelectedFramesContent_Label => ResourceManager.GetString("Command_RemoveSelectedFramesContent_Label", resourceCulture);

        public static string Command_RemoveSelectedFramesContent_ToolTip_Description => ResourceManager.GetString("Command_RemoveSelectedFramesContent_ToolTip_Description", resourceCulture);

        public static string Command_RemoveSelectedFramesContent_ToolTip_Text => ResourceManager.GetString("Command_RemoveSelectedFramesContent_ToolTip_Text", resourceCulture);

        public static string Command_RemoveSelectedLayoutItems_Label => ResourceManager.GetString("Command_RemoveSelectedLayoutItems_Label", resourceCulture);

        public static string Command_RemoveSelectedLayoutItems_ToolTip_Description => ResourceManager.GetString("Command_RemoveSelectedLayoutItems_ToolTip_Description", resourceCulture);

        public static string Command_RemoveSelectedLayoutItems_ToolTip_Text => ResourceManager.GetString("Command_RemoveSelectedLayoutItems_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RemoveTheme is the first command here with a ToolTip_DisabledText entry in addition to
        /// the three-part set.
        /// </summary>
        public static string Command_RemoveTheme_Label => ResourceManager.GetString("Command_RemoveTheme_Label", resourceCulture);

        public static string Command_RemoveTheme_ToolTip_Description => ResourceManager.GetString("Command_RemoveTheme_ToolTip_Description", resourceCulture);

        /// <summary>
        /// Nothing in this class chooses between this entry and ToolTip_Text; that choice belongs
        /// to the caller, which reads whichever property fits.
        /// </summary>
        public static string Command_RemoveTheme_ToolTip_DisabledText => ResourceManager.GetString("Command_RemoveTheme_ToolTip_DisabledText", resourceCulture);

        public static string Command_RemoveTheme_ToolTip_Text => ResourceManager.GetString("Command_RemoveTheme_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RenameSelectedWindow provides Label and both tooltip parts.
        /// </summary>
        public static string Command_RenameSelectedWindow_Label => ResourceManager.GetString("Command_RenameSelectedWindow_Label", resourceCulture);

        public static string Command_RenameSelectedWindow_ToolTip_Description => ResourceManager.GetString("Command_RenameSelectedWindow_ToolTip_Description", resourceCulture);

        public static string Command_RenameSelectedWindow_ToolTip_Text => ResourceManager.GetString("Command_RenameSelectedWindow_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RescanData also carries a ToolTip_DisabledText, spelled the same way as RemoveTheme's.
        /// </summary>
        public static string Command_RescanData_Label => ResourceManager.GetString("Command_RescanData_Label", resourceCulture);

        public static string Command_RescanData_ToolTip_Description => ResourceManager.GetString("Command_RescanData_ToolTip_Description", resourceCulture);

        public static string Command_RescanData_ToolTip_DisabledText => ResourceManager.GetString("Command_RescanData_ToolTip_DisabledText", resourceCulture);

        public static string Command_RescanData_ToolTip_Text => ResourceManager.GetString("Command_RescanData_ToolTip_Text", resourceCulture);

        /// <summary>
        /// Reshape has a KeyGesture entry placed first in its group by alphabetical order of the
        /// part name.
        /// </summary>
        public static string Command_Reshape_KeyGesture => ResourceManager.GetString("Command_Reshape_KeyGesture", resourceCulture);

        public static string Command_Reshape_Label => ResourceManager.GetString("Command_Reshape_Label", resourceCulture);

        public static string Command_Reshape_ToolTip_Description => ResourceManager.GetString("Command_Reshape_ToolTip_Description", resourceCulture);

        public static string Command_Reshape_ToolTip_Text => ResourceManager.GetString("Command_Reshape_ToolTip_Text", resourceCulture);

        /// <summary>
        /// ReturnBorrowedLicense has a Label and tooltip parts, but its disabled-state entry is
        /// spelled differently from the other commands'.
        /// </summary>
        public static string Command_ReturnBorrowedLicense_Label => ResourceManager.GetString("Command_ReturnBorrowedLicense_Label", resourceCulture);

        public static string Command_ReturnBorrowedLicense_ToolTip_Description => ResourceManager.GetString("Command_ReturnBorrowedLicense_ToolTip_Description", resourceCulture);

        /// <summary>
        /// The part is Tooltip_Disabled_Text, not the ToolTip_DisabledText used by RemoveTheme,
        /// RescanData, SaveAsTemplate and SaveTheme. The exact spelling is passed as the key, so
        /// the resource entry must match it, and code that finds disabled text by a uniform suffix
        /// would miss this one.
        /// </summary>
        public static string Command_ReturnBorrowedLicense_Tooltip_Disabled_Text => ResourceManager.GetString("Command_ReturnBorrowedLicense_Tooltip_Disabled_Text", resourceCulture);

        public static string Command_ReturnBorrowedLicense_ToolTip_Text => ResourceManager.GetString("Command_ReturnBorrowedLicense_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RevertTable supplies the three-part set.
        /// </summary>
        public static string Command_RevertTable_Label => ResourceManager.GetString("Command_RevertTable_Label", resourceCulture);

        public static string Command_RevertTable_ToolTip_Description => ResourceManager.GetString("Command_RevertTable_ToolTip_Description", resourceCulture);

        public static string Command_RevertTable_ToolTip_Text => ResourceManager.GetString("Command_RevertTable_ToolTip_Text", resourceCulture);

        /// <summary>
        /// The RotateFrameBy commands each have only a Label and a ToolTip_Text, with no
        /// Description. They appear as NinetyDegree, TwoSeventyDegree, ZeroDegree because ordering
        /// follows the spelled-out names, not the angles.
        /// </summary>
        public static string Command_RotateFrameByNinetyDegree_Label => ResourceManager.GetString("Command_RotateFrameByNinetyDegree_Label", resourceCulture);

        public static string Command_RotateFrameByNinetyDegree_ToolTip_Text => ResourceManager.GetString("Command_RotateFrameByNinetyDegree_ToolTip_Text", resourceCulture);

        /// <summary>
        /// The angle is written out in words in the key, so a caller must build the exact spelled
        /// name to reach this entry.
        /// </summary>
        public static string Command_RotateFrameByTwoSeventyDegree_Label => ResourceManager.GetString("Command_RotateFrameByTwoSeventyDegree_Label", resourceCulture);

        public static string Command_RotateFrameByTwoSeventyDegree_ToolTip_Text => ResourceManager.GetString("Command_RotateFrameByTwoSeventyDegree_ToolTip_Text", resourceCulture);

        /// <summary>
        /// ZeroDegree comes last among the three rotation entries for the same alphabetical reason,
        /// though its angle is the smallest.
        /// </summary>
        public static string Command_RotateFrameByZeroDegree_Label => ResourceManager.GetString("Command_RotateFrameByZeroDegree_Label", resourceCulture);

        public static string Command_RotateFrameByZeroDegree_ToolTip_Text => ResourceManager.GetString("Command_RotateFrameByZeroDegree_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RotateObject is a separate command from the frame rotations and carries the full
        /// three-part set, including a Description.
        /// </summary>
        public static string Command_RotateObject_Label => ResourceManager.GetString("Command_RotateObject_Label", resourceCulture);

        public static string Command_RotateObject_ToolTip_Description => ResourceManager.GetString("Command_RotateObject_ToolTip_Description", resourceCulture);

        public static string Command_RotateObject_ToolTip_Text => ResourceManager.GetString("Command_RotateObject_ToolTip_Text", resourceCulture);

        /// <summary>
        /// Ruler and RulerWindow are distinct commands with their own three entries each; Ruler
        /// sorts first because it is a prefix of RulerWindow.
        /// </summary>
        public static string Command_Ruler_Label => ResourceManager.GetString("Command_Ruler_Label", resourceCulture);

        public static string Command_Ruler_ToolTip_Description => ResourceManager.GetString("Command_Ruler_ToolTip_Description", resourceCulture);

        public static string Command_Ruler_ToolTip_Text => ResourceManager.GetString("Command_Ruler_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RulerWindow's entries are looked up independently of Ruler's, so changing one command's
        /// text leaves the other's as it was.
        /// </summary>
        public static string Command_RulerWindow_Label => ResourceManager.GetString("Command_RulerWindow_Label", resourceCulture);

        public static string Command_RulerWindow_ToolTip_Description => ResourceManager.GetString("Command_RulerWindow_ToolTip_Description", resourceCulture);

        public static string Command_RulerWindow_ToolTip_Text => ResourceManager.GetString("Command_RulerWindow_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RunCurrentMapBasic has a KeyGesture; it sorts before RunMapBasic because "C" precedes
        /// "M".
        /// </summary>
        public static string Command_RunCurrentMapBasic_KeyGesture => ResourceManager.GetString("Command_RunCurrentMapBasic_KeyGesture", resourceCulture);

        public static string Command_RunCurrentMapBasic_Label => ResourceManager.GetString("Command_RunCurrentMapBasic_Label", resourceCulture);

        public static string Command_RunCurrentMapBasic_ToolTip_Description => ResourceManager.GetString("Command_RunCurrentMapBasic_ToolTip_Description", resourceCulture);

        public static string Command_RunCurrentMapBasic_ToolTip_Text => ResourceManager.GetString("Command_RunCurrentMapBasic_ToolTip_Text", resourceCulture);

        /// <summary>
        /// RunMapBasic is the one command here with five entries: KeyGesture, Label, MenuItemText,
        /// ToolTip_Description and ToolTip_Text.
        /// </summary>
        public static string Command_RunMapBasic_KeyGesture => ResourceManager.GetString("Command_RunMapBasic_KeyGesture", resourceCulture);

        public static string Command_RunMapBasic_Label => ResourceManager.GetString("Command_RunMapBasic_Label", resourceCulture);

        public static string Command_RunMapBasic_MenuItemText => ResourceManager.GetString("Command_RunMapBasic_MenuItemText", resourceCulture);

        public static string Command_RunMapBasic_ToolTip_Description => ResourceManager.GetString("Command_RunMapBasic_ToolTip_Description", resourceCulture);

        public static string Command_RunMapBasic_ToolTip_Text => ResourceManager.GetString("Command_RunMapBasic_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveAsTemplate adds a ToolTip_DisabledText to the three-part set.
        /// </summary>
        public static string Command_SaveAsTemplate_Label => ResourceManager.GetString("Command_SaveAsTemplate_Label", resourceCulture);

        public static string Command_SaveAsTemplate_ToolTip_Description => ResourceManager.GetString("Command_SaveAsTemplate_ToolTip_Description", resourceCulture);

        public static string Command_SaveAsTemplate_ToolTip_DisabledText => ResourceManager.GetString("Command_SaveAsTemplate_ToolTip_DisabledText", resourceCulture);

        public static string Command_SaveAsTemplate_ToolTip_Text => ResourceManager.GetString("Command_SaveAsTemplate_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveCopyAs has Label and both tooltip parts.
        /// </summary>
        public static string Command_SaveCopyAs_Label => ResourceManager.GetString("Command_SaveCopyAs_Label", resourceCulture);

        public static string Command_SaveCopyAs_ToolTip_Description => ResourceManager.GetString("Command_SaveCopyAs_ToolTip_Description", resourceCulture);

        public static string Command_SaveCopyAs_ToolTip_Text => ResourceManager.GetString("Command_SaveCopyAs_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveCosmetic includes a MenuItemText entry.
        /// </summary>
        public static string Command_SaveCosmetic_Label => ResourceManager.GetString("Command_SaveCosmetic_Label", resourceCulture);

        public static string Command_SaveCosmetic_MenuItemText => ResourceManager.GetString("Command_SaveCosmetic_MenuItemText", resourceCulture);

        public static string Command_SaveCosmetic_ToolTip_Description => ResourceManager.GetString("Command_SaveCosmetic_ToolTip_Description", resourceCulture);

        public static string Command_SaveCosmetic_ToolTip_Text => ResourceManager.GetString("Command_SaveCosmetic_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveCurrentWorkspace has a KeyGesture, while the separate SaveWorkspace command further
        /// down has none.
        /// </summary>
        public static string Command_SaveCurrentWorkspace_KeyGesture => ResourceManager.GetString("Command_SaveCurrentWorkspace_KeyGesture", resourceCulture);

        public static string Command_SaveCurrentWorkspace_Label => ResourceManager.GetString("Command_SaveCurrentWorkspace_Label", resourceCulture);

        public static string Command_SaveCurrentWorkspace_ToolTip_Description => ResourceManager.GetString("Command_SaveCurrentWorkspace_ToolTip_Description", resourceCulture);

        public static string Command_SaveCurrentWorkspace_ToolTip_Text => ResourceManager.GetString("Command_SaveCurrentWorkspace_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveEditContent supplies the three-part set.
        /// </summary>
        public static string Command_SaveEditContent_Label => ResourceManager.GetString("Command_SaveEditContent_Label", resourceCulture);

        public static string Command_SaveEditContent_ToolTip_Description => ResourceManager.GetString("Command_SaveEditContent_ToolTip_Description", resourceCulture);

        public static string Command_SaveEditContent_ToolTip_Text => ResourceManager.GetString("Command_SaveEditContent_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveQuery supplies the three-part set.
        /// </summary>
        public static string Command_SaveQuery_Label => ResourceManager.GetString("Command_SaveQuery_Label", resourceCulture);

        public static string Command_SaveQuery_ToolTip_Description => ResourceManager.GetString("Command_SaveQuery_ToolTip_Description", resourceCulture);

        public static string Command_SaveQuery_ToolTip_Text => ResourceManager.GetString("Command_SaveQuery_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveTable has a KeyGesture along with its Label and tooltips.
        /// </summary>
        public static string Command_SaveTable_KeyGesture => ResourceManager.GetString("Command_SaveTable_KeyGesture", resourceCulture);

        public static string Command_SaveTable_Label => ResourceManager.GetString("Command_SaveTable_Label", resourceCulture);

        public static string Command_SaveTable_ToolTip_Description => ResourceManager.GetString("Command_SaveTable_ToolTip_Description", resourceCulture);

        public static string Command_SaveTable_ToolTip_Text => ResourceManager.GetString("Command_SaveTable_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveTheme carries a ToolTip_DisabledText with the same spelling as RemoveTheme's.
        /// </summary>
        public static string Command_SaveTheme_Label => ResourceManager.GetString("Command_SaveTheme_Label", resourceCulture);

        public static string Command_SaveTheme_ToolTip_Description => ResourceManager.GetString("Command_SaveTheme_ToolTip_Description", resourceCulture);

        public static string Command_SaveTheme_ToolTip_DisabledText => ResourceManager.GetString("Command_SaveTheme_ToolTip_DisabledText", resourceCulture);

        public static string Command_SaveTheme_ToolTip_Text => ResourceManager.GetString("Command_SaveTheme_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveWindowAs includes a MenuItemText entry in addition to its Label and tooltips.
        /// </summary>
        public static string Command_SaveWindowAs_Label => ResourceManager.GetString("Command_SaveWindowAs_Label", resourceCulture);

        public static string Command_SaveWindowAs_MenuItemText => ResourceManager.GetString("Command_SaveWindowAs_MenuItemText", resourceCulture);

        public static string Command_SaveWindowAs_ToolTip_Description => ResourceManager.GetString("Command_SaveWindowAs_ToolTip_Description", resourceCulture);

        public static string Command_SaveWindowAs_ToolTip_Text => ResourceManager.GetString("Command_SaveWindowAs_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SaveWorkspace differs from SaveCurrentWorkspace: it has no KeyGesture, so a caller must
        /// not expect one for this key.
        /// </summary>
        public static string Command_SaveWorkspace_Label => ResourceManager.GetString("Command_SaveWorkspace_Label", resourceCulture);

        public static string Command_SaveWorkspace_ToolTip_Description => ResourceManager.GetString("Command_SaveWorkspace_ToolTip_Description", resourceCulture);

        public static string Command_SaveWorkspace_ToolTip_Text => ResourceManager.GetString("Command_SaveWorkspace_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SearchBoundary, SearchPolygon, SearchRadius and SearchRect form a run of four commands,
        /// each with Label, ToolTip_Description and ToolTip_Text.
        /// </summary>
        public static string Command_SearchBoundary_Label => ResourceManager.GetString("Command_SearchBoundary_Label", resourceCulture);

        public static string Command_SearchBoundary_ToolTip_Description => ResourceManager.GetString("Command_SearchBoundary_ToolTip_Description", resourceCulture);

        public static string Command_SearchBoundary_ToolTip_Text => ResourceManager.GetString("Command_SearchBoundary_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SearchPolygon follows SearchBoundary alphabetically and has the same three parts.
        /// </summary>
        public static string Command_SearchPolygon_Label => ResourceManager.GetString("Command_SearchPolygon_Label", resourceCulture);

        public static string Command_SearchPolygon_ToolTip_Description => ResourceManager.GetString("Command_SearchPolygon_ToolTip_Description", resourceCulture);

        public static string Command_SearchPolygon_ToolTip_Text => ResourceManager.GetString("Command_SearchPolygon_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SearchRadius has the same three parts.
        /// </summary>
        public static string Command_SearchRadius_Label => ResourceManager.GetString("Command_SearchRadius_Label", resourceCulture);

        public static string Command_SearchRadius_ToolTip_Description => ResourceManager.GetString("Command_SearchRadius_ToolTip_Description", resourceCulture);

        public static string Command_SearchRadius_ToolTip_Text => ResourceManager.GetString("Command_SearchRadius_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SearchRect closes the run, again with the three parts.
        /// </summary>
        public static string Command_SearchRect_Label => ResourceManager.GetString("Command_SearchRect_Label", resourceCulture);

        public static string Command_SearchRect_ToolTip_Description => ResourceManager.GetString("Command_SearchRect_ToolTip_Description", resourceCulture);

        public static string Command_SearchRect_ToolTip_Text => ResourceManager.GetString("Command_SearchRect_ToolTip_Text", resourceCulture);

        /// <summary>
        /// Select sorts ahead of every longer Select name because it is their common prefix.
        /// </summary>
        public static string Command_Select_Label => ResourceManager.GetString("Command_Select_Label", resourceCulture);

        public static string Command_Select_ToolTip_Description => ResourceManager.GetString("Command_Select_ToolTip_Description", resourceCulture);

        public static string Command_Select_ToolTip_Text => ResourceManager.GetString("Command_Select_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SelectableLabels has a KeyGesture. It sits before SelectAll because the ordering ignores
        /// case: "b" precedes "l" after "Selecta", even though uppercase "A" would come first in an
        /// ordinal sort.
        /// </summary>
        public static string Command_SelectableLabels_KeyGesture => ResourceManager.GetString("Command_SelectableLabels_KeyGesture", resourceCulture);

        public static string Command_SelectableLabels_Label => ResourceManager.GetString("Command_SelectableLabels_Label", resourceCulture);

        public static string Command_SelectableLabels_ToolTip_Description => ResourceManager.GetString("Command_SelectableLabels_ToolTip_Description", resourceCulture);

        public static string Command_SelectableLabels_ToolTip_Text => ResourceManager.GetString("Command_SelectableLabels_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SelectAll offers the three-part set.
        /// </summary>
        public static string Command_SelectAll_Label => ResourceManager.GetString("Command_SelectAll_Label", resourceCulture);

        public static string Command_SelectAll_ToolTip_Description => ResourceManager.GetString("Command_SelectAll_ToolTip_Description", resourceCulture);

        public static string Command_SelectAll_ToolTip_Text => ResourceManager.GetString("Command_SelectAll_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SelectAllFromSelection includes a MenuItemText entry.
        /// </summary>
        public static string Command_SelectAllFromSelection_Label => ResourceManager.GetString("Command_SelectAllFromSelection_Label", resourceCulture);

        public static string Command_SelectAllFromSelection_MenuItemText => ResourceManager.GetString("Command_SelectAllFromSelection_MenuItemText", resourceCulture);

        public static string Command_SelectAllFromSelection_ToolTip_Description => ResourceManager.GetString("Command_SelectAllFromSelection_ToolTip_Description", resourceCulture);

        public static string Command_SelectAllFromSelection_ToolTip_Text => ResourceManager.GetString("Command_SelectAllFromSelection_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SelectAllOfType sorts after SelectAllFromSelection because "F" precedes "O".
        /// </summary>
        public static string Command_SelectAllOfType_Label => ResourceManager.GetString("Command_SelectAllOfType_Label", resourceCulture);

        public static string Command_SelectAllOfType_ToolTip_Description => ResourceManager.GetString("Command_SelectAllOfType_ToolTip_Description", resourceCulture);

        public static string Command_SelectAllOfType_ToolTip_Text => ResourceManager.GetString("Command_SelectAllOfType_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SelectQuery supplies the three-part set.
        /// </summary>
        public static string Command_SelectQuery_Label => ResourceManager.GetString("Command_SelectQuery_Label", resourceCulture);

        public static string Command_SelectQuery_ToolTip_Description => ResourceManager.GetString("Command_SelectQuery_ToolTip_Description", resourceCulture);

        public static string Command_SelectQuery_ToolTip_Text => ResourceManager.GetString("Command_SelectQuery_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SelectRasterRegPoint is used in the key as it stands; the resource entry must carry the
        /// same spelling.
        /// </summary>
        public static string Command_SelectRasterRegPoint_Label => ResourceManager.GetString("Command_SelectRasterRegPoint_Label", resourceCulture);

        public static string Command_SelectRasterRegPoint_ToolTip_Description => ResourceManager.GetString("Command_SelectRasterRegPoint_ToolTip_Description", resourceCulture);

        public static string Command_SelectRasterRegPoint_ToolTip_Text => ResourceManager.GetString("Command_SelectRasterRegPoint_ToolTip_Text", resourceCulture);

        /// <summary>
        /// SendToBack is the last command here and has a MenuItemText entry; a new key that sorts
        /// after it belongs below this group.
        /// </summary>
        public static string Command_SendToBack_Label => ResourceManager.GetString("Command_SendToBack_Label", resourceCulture);

        public static string Command_SendToBack_MenuItemText => ResourceManager.GetString("Command_SendToBack_MenuItemText", resourceCulture);

        public static string Command_SendToBack_ToolTip_Description => ResourceManager.GetString("Command_SendToBack_ToolTip_Description", resourceCulture);

        public static string Command_SendToBack_ToolTip_Text => ResourceManager.GetString("Command_SendToBack_ToolTip_Text", resourceCulture);
    }
}
