/*
 * Gathers application-wide values into one static class: help ids, tool-name ids, font-size
 * limits, version numbers, folder paths, account settings, command-mode values and control lists.
 * Almost every property forwards to ConstantsC each time it is read, so this class keeps nothing
 * between reads except the four help-id fields at the end, which are filled once when the type is
 * initialized. IsGartaTixExe, IsDisposed and SubscriptionPlan can also be set, and each set stores
 * straight into ConstantsC. The few values computed here are the help-id offset, the icon sizes,
 * GetHelpIdFromMenuId, and the registered organization and owner. Those two are read from a
 * registry subkey under HKEY_LOCAL_MACHINE, and its path joins ConstantsC's software path with
 * TeltaTroVersion.
 */
using System;
using System.Windows;
using System.Security;

namespace TeltaTro.Constants
{
  /// <summary>
  /// All members are static, so there is no instance to create and every caller in the process
  /// shares the same values. Code that reads a property twice may get two different answers if
  /// ConstantsC's answer changed in between, because nothing is cached here.
  /// </summary>
  public static class TeltaTroConstants
  {
    /// <summary>
    /// The getter and the setter both go straight to ConstantsC, so this property keeps no value of
    /// its own. A set made here is seen by any later read, whether it comes through this property
    /// or through ConstantsC.
    /// </summary>
    public static bool IsGartaTixExe
    {
      get { return ConstantsC.GetIsGartaTixExe(); }
      set { ConstantsC.SetIsGartaTixExe(value); }
    }

    /// <summary>
    /// Stored in ConstantsC like IsGartaTixExe. Setting it here changes what every caller sees
    /// from then on.
    /// </summary>
    public static bool IsDisposed
    {
      get { return ConstantsC.GetIsDisposed(); }
      set { ConstantsC.SetIsDisposed(value); }
    }

    #region HelpIds

    /// <summary>
    /// This is a fixed literal rather than a ConstantsC value, so it is the same on every read.
    /// GetHelpIdFromMenuId adds it to a menu id, which moves the menu-derived help ids into their
    /// own numeric range above the menu ids.
    /// </summary>
    public static int HelpIdOffset
    {
      get { return 65536; }
    }

    /// <summary>
    /// The input is not validated. For example, menuId 100 gives 100 + 65536 = 65636, menuId 0
    /// gives 65536, and menuId -10 gives 65526. A menuId larger than int.MaxValue minus 65536 has
    /// no sum that fits in an int.
    /// </summary>
    public static int GetHelpIdFromMenuId(int menuId)
    {
      return menuId + HelpIdOffset;
    }

    /// <summary>
    /// From here on, each help-id getter calls one ConstantsC method on every read and returns its
    /// result unchanged. When tracing an id, follow the ConstantsC method named in the getter,
    /// because its spelling and wording can differ from the property name.
    /// </summary>
    public static int AdornmentHelpId
    {
      get { return ConstantsC.AdornmentHelpId(); }
    }

    public static int ScalebarHelpId
    {
      get { return ConstantsC.ScalebarHelpId(); }
    }

    public static int TableAdornmentHelpId
    {
      get { return ConstantsC.TableAdornmentHelpId(); }
    }

    public static int SmartTextAdornmentHelpId
    {
      get { return ConstantsC.SmartTextAdornmentHelpId(); }
    }

    public static int SortHelpId
    {
      get { return ConstantsC.SortHelpId(); }
    }

    public static int FilterHelpId
    {
      get { return ConstantsC.FilterHelpId(); }
    }

    public static int CreateQueryHelpId
    {
      get { return ConstantsC.CreateQueryHelpId(); }
    }

    public static int WorkSpaceErrorHelpId
    {
      get { return ConstantsC.WorkSpaceErrorHelpId(); }
    }

    public static int LayerControlHelpId
    {
      get { return ConstantsC.LayerControlHelpId(); }
    }

    public static int LayerControlLayerPropsHelpId
    {
      get { return ConstantsC.LayerControlLayerPropsHelpId(); }
    }

    public static int TableListHelpId
    {
      get { return ConstantsC.TableListHelpId(); }
    }

    public static int LibraryServicePrefHelpId
    {
      get { return ConstantsC.LibraryServicePrefHelpId(); }
    }

    public static int LibraryServiceAddLibraryHelpId
    {
      get { return ConstantsC.LibraryServiceAddLibraryHelpId(); }
    }

    public static int LegendDesignerWindowPropsHelpId
    {
      get { return ConstantsC.LegendDesignerWindowPropsHelpId(); }
    }

    public static int LegendDesignerFramePropsHelpId
    {
      get { return ConstantsC.LegendDesignerFramePropsHelpId(); }
    }

    public static int DbmsOpenMultipleTablesHelpId
    {
      get { return ConstantsC.DbmsOpenMultipleTablesHelpId(); }
    }

    public static int LegendDesignerTextFramePropsHelpId
    {
      get { return ConstantsC.LegendDesignerTextFramePropsHelpId(); }
    }

    public static int LayoutDesignerFramePropsHelpId
    {
      get { return ConstantsC.LayoutDesignerFramePropsHelpId(); }
    }

    public static int DisplayOverrideHelpId
    {
      get { return ConstantsC.DisplayOverrideHelpId(); }
    }

    public static int LabelOverrideHelpId
    {
      get { return ConstantsC.LabelOverrideHelpId(); }
    }

    public static int StackedStyleHelpId
    {
      get { return ConstantsC.StackedStyleHelpId(); }
    }

    /// <summary>
    /// This is the only help id typed as a nullable int, because ConstantsC.LabelPriorityHelpId
    /// returns int?. Callers must handle a null result before treating it like the other ids, for
    /// example before passing it where a plain int is expected.
    /// </summary>
    public static int? LabelPriorityHelpId
    {
      get { return ConstantsC.LabelPriorityHelpId(); }
    }

    public static int TableStructureCompareHelpId
    {
      get { return ConstantsC.TableStructureCompareHelpId(); }
    }

    public static int RssNotificationsHelpId
    {
      get { return ConstantsC.RssNotificationsHelpId(); }
    }

    public static int UserBingKeyHelpId
    {
      get { return ConstantsC.UserBingKeyHelpId(); }
    }

    public static int WorkspacePrefDialogHelpId
    {
      get { return ConstantsC.WorkspacePrefDialogHelpId(); }
    }

    public static int LabelToolHelpId
    {
      get { return ConstantsC.LabelToolHelpId(); }
    }

    public static int SelectTableLabelsHelpId
    {
      get { return ConstantsC.SelectTableLabelsHelpId(); }
    }

    public static int HotlinkHelpId
    {
      get { return ConstantsC.HotlinkHelpId(); }
    }

    public static int HotlinkOptionsHelpId
    {
      get { return ConstantsC.HotlinkOptionsHelpId(); }
    }

    public static int LayersWindowHelpId
    {
      get { return ConstantsC.LayersWindowHelpId(); }
    }

    public static int ExlporerWindowHelpId
    {
      get { return ConstantsC.ExlporerWindowHelpId(); }
    }

    public static int WindowHeaderContextMenuHelpId
    {
      get { return ConstantsC.WindowHeaderContextMenuHelpId(); }
    }

    public static int RegisterToolHelpId
    {
      get { return ConstantsC.RegisterToolHelpId(); }
    }

    public static int TransferLicenseHelpId
    {
      get { return ConstantsC.TransferLicenseHelpId(); }
    }

    public static int BorrowLicenseHelpId
    {
      get { return ConstantsC.BorrowLicenseHelpId(); }
    }

    public static int ReturnBorrowedLicenseHelpId
    {
      get { return ConstantsC.ReturnBorrowedLicenseHelpId(); }
    }

    public static int StartAdvancedEvaluationHelpId
    {
      get { return ConstantsC.StartAdvancedEvaluationHelpId(); }
    }

    public static int ActivateAdvancedLicenseHelpId
    {
      get { return ConstantsC.ActivateAdvancedLicenseHelpId(); }
    }

    public static int WebTutorialHelpId
    {
      get { return ConstantsC.WebTutorialHelpId(); }
    }

    public static int TechSupportHelpId
    {
      get { return ConstantsC.TechSupportHelpId(); }
    }

    public static int HelpSearchHelpId
    {
      get { return ConstantsC.HelpSearchHelpId(); }
    }

    public static int DownloadProductManualsHelpId
    {
      get { return ConstantsC.DownloadProductManulHelpId(); }
    }

    public static int SystemInformationHelpId
    {
      get { return ConstantsC.SystemInfoHelpId(); }
    }

    public static int TeltaTroWebSiteHelpId
    {
      get { return ConstantsC.TeltaTroWebsiteHelpId(); }
    }

    public static int DataProductsHelpId
    {
      get { return ConstantsC.DataProductsHelpId(); }
    }

    public static int OnlineStoreHelpId
    {
      get { return ConstantsC.OnlineStoreHelpId(); }
    }

    public static int RecentFilesHelpId
    {
      get { return ConstantsC.RecentFilesHelpId(); }
    }

    public static int RecentQueriesHelpId
    {
      get { return ConstantsC.RecentQueriesHelpId(); }
    }

    public static int SqlWindowHelpId
    {
      get { return ConstantsC.SqlWindowHelpId(); }
    }

    public static int ConnectionsListHelpId
    {
      get { return ConstantsC.ConnectionsListHelpId(); }
    }

    public static int InsertTextFrameHelpId
    {
      get { return ConstantsC.InsertTextFrameHelpId(); }
    }

    public static int InsertImageFrameHelpId
    {
      get { return ConstantsC.InsertImageFrameHelpId(); }
    }

    public static int InsertShapeHelpId
    {
      get { return ConstantsC.InsertShapeHelpId(); }
    }

    public static int InsertLineHelpid
    {
      get { return ConstantsC.InsertLineHelpid(); }
    }

    public static int InsertEllipseHelpId
    {
      get { return ConstantsC.InsertEllipseHelpId(); }
    }

    /// <summary>
    /// These expression-bodied members behave exactly like the get blocks around them: each read
    /// calls ConstantsC again, and there is no setter.
    /// </summary>
    public static int InsertRectangleHelpId => ConstantsC.InsertRectangleHelpId();
    public static int InsertRoundedHelpId => ConstantsC.InsertRoundedHelpId();

    public static int InsertSymbolHelpId
    {
      get { return ConstantsC.InsertSymbolHelpId(); }
    }

    public static int RemoveShapeHelpId
    {
      get { return ConstantsC.RemoveShapeHelpId(); }
    }

    public static int AddVerticalGuidelineHelpId
    {
      get { return ConstantsC.AddVerticalGuidelineHelpId(); }
    }

    public static int AddHorizontalGuidelineHelpId
    {
      get { return ConstantsC.AddHorizontalGuidelineHelpId(); }
    }

    public static int DisableGuidelinesHelpId
    {
      get { return ConstantsC.DisableGuidelinesHelpId(); }
    }

    public static int RemoveAllGuidelinesHelpId
    {
      get { return ConstantsC.RemoveAllGuidelinesHelpId(); }
    }

    public static int GridlinesHelpId
    {
      get { return ConstantsC.GridlinesHelpId(); }
    }

    public static int SnapToGridHelpId
    {
      get { return ConstantsC.SnapToGridHelpId(); }
    }

    public static int GridSizeHelpId
    {
      get { return ConstantsC.GridSizeHelpId(); }
    }

    public static int LayoutSelectHelpId
    {
      get { return ConstantsC.LayoutSelectHelpId(); }
    }

    public static int ZoomInHelpId
    {
      get { return ConstantsC.ZoomInHelpId(); }
    }

    public static int ZoomOutHelpId
    {
      get { return ConstantsC.ZoomOutHelpId(); }
    }

    public static int LayoutPanHelpId
    {
      get { return ConstantsC.LayoutPanHelpId(); }
    }

    public static int FontFamilyHelpId
    {
      get { return ConstantsC.FontFamilyHelpId(); }
    }

    public static int FontSizeHelpId
    {
      get { return ConstantsC.FontSizeHelpId(); }
    }

    public static int IncreaseFontSizeHelpId
    {
      get { return ConstantsC.IncreaseFontSizeHelpId(); }
    }

    public static int DecreaseFontSizeHelpId
    {
      get { return ConstantsC.DecreaseFontSizeHelpId(); }
    }

    public static int BoldHelpId
    {
      get { return ConstantsC.BoldHelpId(); }
    }

    public static int ItalicHelpId
    {
      get { return ConstantsC.ItalicHelpId(); }
    }

    public static int FontColorHelpId
    {
      get { return ConstantsC.FontColorHelpId(); }
    }

    public static int LeftAlignTextHelpId
    {
      get { return ConstantsC.LeftAlignTextHelpId(); }
    }

    public static int CenterTextHelpId
    {
      get { return ConstantsC.CenterTextHelpId(); }
    }

    public static int RightAlignTextHelpId
    {
      get { return ConstantsC.RightAlignTextHelpId(); }
    }

    public static int LineSpacingHelpId
    {
      get { return ConstantsC.LineSpacingHelpId(); }
    }

    public static int RegionStyleHelpid
    {
      get { return ConstantsC.RegionStyleHelpid(); }
    }

    public static int LineStyleHelpId
    {
      get { return ConstantsC.LineStyleHelpId(); }
    }

    public static int FrameStyleHelpId
    {
      get { return ConstantsC.FrameStyleHelpId(); }
    }

    public static int SymbolStyleHelpId
    {
      get { return ConstantsC.SymbolStyleHelpId(); }
    }

    public static int ModifyStyleHelpId
    {
      get { return ConstantsC.ModifyStyleHelpId(); }
    }

    public static int ReorderHelpId
    {
      get { return ConstantsC.ReorderHelpId(); }
    }

    public static int AlignHelpId
    {
      get { return ConstantsC.AlignHelpId(); }
    }

    public static int CopyRightHelpId
    {
      get { return ConstantsC.CopyrightHelpId(); }
    }

    public static int LayoutOptionsHelpId
    {
      get { return ConstantsC.LayoutOptionsHelpId(); }
    }

    public static int LayoutTextStyleHelpId
    {
      get { return ConstantsC.LayoutTextStyleHelpId(); }
    }

    public static int SnapToLeftHelpId
    {
      get { return ConstantsC.SnapToLeftHelpId(); }
    }

    public static int SnapToRightHelpId
    {
      get { return ConstantsC.SnapToRightHelpId(); }
    }

    public static int SnapToTopHelpId
    {
      get { return ConstantsC.SnapToTopHelpId(); }
    }

    public static int SnapToBottomHelpId
    {
      get { return ConstantsC.SnapToBottomHelpId(); }
    }

    public static int AlignHorizontalCenterHelpId
    {
      get { return ConstantsC.AlignHorizontalCenterHelpId(); }
    }

    public static int AlignVerticalCenterHelpId
    {
      get { return ConstantsC.AlignVerticalCenterHelpId(); }
    }

    public static int AddMapFrameHelpId
    {
      get { return ConstantsC.AddMapFrameHelpId(); }
    }

    public static int AddBrowserFrameHelpId
    {
      get { return ConstantsC.AddBrowserFrameHelpId(); }
    }

    public static int MapBasicWindowHelpId
    {
      get { return ConstantsC.MapBasicWindowHelpId(); }
    }

    public static int SymbolRotationHelpId
    {
      get { return ConstantsC.SymbolRotationHelpId(); }
    }

    public static int LayerTranslucencyHelpId
    {
      get { return ConstantsC.LayerTranslucencyHelpId(); }
    }

    public static int LabelTranslucencyHelpId
    {
      get { return ConstantsC.LabelTranslucencyHelpId(); }
    }

    public static int LabelContentHelpId
    {
      get { return ConstantsC.LabelContentHelpId(); }
    }

    public static int LabelPlacementHelpId
    {
      get { return ConstantsC.LabelPlacementHelpId(); }
    }

    public static int LabelLinesHelpId
    {
      get { return ConstantsC.LabelLinesHelpId(); }
    }

    public static int EnablePreviewHelpId
    {
      get { return ConstantsC.EnablePreviewsHelpId(); }
    }

    public static int LabelRulesHelpId
    {
      get { return ConstantsC.LabelRulesHelpId(); }
    }

    public static int LrAutosizeHelpId
    {
      get { return ConstantsC.LRAutosizeHelpId(); }
    }

    public static int LrAutosizeCalloutHelpId
    {
      get { return ConstantsC.LRAutosizeCalloutHelpId(); }
    }

    public static int LrAutosizeOverflowHelpId
    {
      get { return ConstantsC.LRAutosizeOverflowHelpId(); }
    }

    public static int LrAutoPositionHelpId
    {
      get { return ConstantsC.LRAutopositionHelpId(); }
    }

    public static int LrAutopositionCalloutHelpId
    {
      get { return ConstantsC.LRAutopositionCalloutHelpId(); }
    }

    public static int LrAutopositionOverflowHelpId
    {
      get { return ConstantsC.LRAutopositionOverflowHelpId(); }
    }

    public static int LrCentroidHelpId
    {
      get { return ConstantsC.LRCentroidHelpId(); }
    }

    public static int LrFontReductionHelpId
    {
      get { return ConstantsC.LRFontReductionHelpId(); }
    }

    public static int LrFontSizeHelpId
    {
      get { return ConstantsC.LRFontSizeHelpId(); }
    }

    public static int UnderlineHelpId
    {
      get { return ConstantsC.UnderlineHelpId(); }
    }

    public static int CapitalizeHelpId
    {
      get { return ConstantsC.CapitalizeHelpId(); }
    }

    public static int ExpandedHelpId
    {
      get { return ConstantsC.ExpandedHelpId(); }
    }

    public static int FontShadowHelpId
    {
      get { return ConstantsC.FontShadowHelpId(); }
    }

    public static int FontHaloHelpId
    {
      get { return ConstantsC.FontHaloHelpId(); }
    }

    public static int FontHighlightHelpId
    {
      get { return ConstantsC.FontHighlightHelpId(); }
    }

    public static int LabelBackgroundColorHelpid
    {
      get { return ConstantsC.LabelBackgroundColorHelpid(); }
    }

    public static int LayoutFrameOrientationHelpId
    {
      get { return ConstantsC.LayoutFrameOrientationHelpId(); }
    }

    #region Tool Help Ids

    /// <summary>
    /// The tool help ids follow the same pass-through pattern as the general help ids above.
    /// InsertPolylineHelpId uses a get block and InsertPolygonHelpId an expression body, and the
    /// two behave the same.
    /// </summary>
    public static int InsertPolylineHelpId
    {
      get { return ConstantsC.InsertPolylineHelpId(); }
    }

    public static int InsertPolygonHelpId => ConstantsC.InsertPolygonHelpId();

    #endregion

    #region Thematic Map help

    /// <summary>
    /// The thematic help ids are grouped by map kind: ranged, bar, pie, graduated symbol, dot
    /// density and individual. Within each kind, the map-level id comes first and is followed by
    /// its field, method, graduation, size and colour options. Theme file and style commands close
    /// the group.
    /// </summary>
    public static int ThmRangedMapsHelpId
    {
      get { return ConstantsC.ThmRangedMapsHelpId(); }
    }

    public static int ThmRangedFieldHelpId
    {
      get { return ConstantsC.ThmRangedFieldHelpId(); }
    }

    public static int ThmRangedMethodEqualCountHelpId
    {
      get { return ConstantsC.ThmRangedMethodEqualCountHelpId(); }
    }

    public static int ThmRangedMethodEqualRangesHelpId
    {
      get { return ConstantsC.ThmRangedMethodEqualRangesHelpId(); }
    }

    public static int ThmRangedMethodStdDevHelpId
    {
      get { return ConstantsC.ThmRangedMethodStdDevHelpId(); }
    }

    public static int ThmRangedMethodNaturalBreakHelpId
    {
      get { return ConstantsC.ThmRangedMethodNaturalBreakHelpId(); }
    }

    public static int ThmRangedMethodQuantileHelpId
    {
      get { return ConstantsC.ThmRangedMethodQuantileHelpId(); }
    }

    public static int ThmRangedMethodCustomHelpId
    {
      get { return ConstantsC.ThmRangedMethodCustomHelpId(); }
    }

    public static int ThmRangedRangeCountHelpId
    {
      get { return ConstantsC.ThmRangedRangeCountHelpId(); }
    }

    public static int ThmRangedRoundByHelpId
    {
      get { return ConstantsC.ThmRangedRoundByHelpId(); }
    }

    public static int ThmRangedColorPaletteHelpId
    {
      get { return ConstantsC.ThmRangedColorPaletteHelpId(); }
    }

    public static int ThmBarMapsHelpId
    {
      get { return ConstantsC.ThmBarMapsHelpId(); }
    }

    public static int ThmBarChartTypeStackedHelpId
    {
      get { return ConstantsC.ThmBarChartTypeStackedHelpId(); }
    }

    public static int ThmBarChartTypeStackedGraduatedHelpId
    {
      get { return ConstantsC.ThmBarChartTypeStackedGraduatedHelpId(); }
    }

    public static int ThmBarChartTypeMultipleHelpId
    {
      get { return ConstantsC.ThmBarChartTypeMultipleHelpId(); }
    }

    public static int ThmBarMultipleIndependentHelpId
    {
      get { return ConstantsC.ThmBarMultipleIndependentHelpId(); }
    }

    public static int ThmBarGraduationSqrtHelpId
    {
      get { return ConstantsC.ThmBarGraduationSqrtHelpId(); }
    }

    public static int ThmBarGraduationConstHelpId
    {
      get { return ConstantsC.ThmBarGraduationConstHelpId(); }
    }

    public static int ThmBarGraduationLogHelpId
    {
      get { return ConstantsC.ThmBarGraduationLogHelpId(); }
    }

    public static int ThmBarHeightHelpId
    {
      get { return ConstantsC.ThmBarHeightHelpId(); }
    }

    public static int ThmBarWidthHelpId
    {
      get { return ConstantsC.ThmBarWidthHelpId(); }
    }

    public static int ThmBarOrientationHelpId
    {
      get { return ConstantsC.ThmBarOrientationHelpId(); }
    }

    public static int ThmPieMapsHelpId
    {
      get { return ConstantsC.ThmPieMapsHelpId(); }
    }

    public static int ThmPieChartTypeWholePieHelpId
    {
      get { return ConstantsC.ThmPieChartTypeWholePieHelpId(); }
    }

    public static int ThmPieChartTypeHalfPieHelpId
    {
      get { return ConstantsC.ThmPieChartTypeHalfPieHelpId(); }
    }

    public static int ThmPieGraduationSqrtHelpId
    {
      get { return ConstantsC.ThmPieGraduationSqrtHelpId(); }
    }

    public static int ThmPieGraduationConstHelpId
    {
      get { return ConstantsC.ThmPieGraduationConstHelpId(); }
    }

    public static int ThmPieGraduationLogHelpId
    {
      get { return ConstantsC.ThmPieGraduationLogHelpId(); }
    }

    public static int ThmPieGraduationNoneHelpId
    {
      get { return ConstantsC.ThmPieGraduationNoneHelpId(); }
    }

    public static int ThmPieSizeHelpId
    {
      get { return ConstantsC.ThmPieSizeHelpId(); }
    }

    public static int ThmPieStartAngleHelpId
    {
      get { return ConstantsC.ThmPieStartAngleHelpId(); }
    }

    public static int ThmPieOrientationHelpId
    {
      get { return ConstantsC.ThmPieOrientationHelpId(); }
    }

    public static int ThmGraduatedSymbolMapsHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolMapsHelpId(); }
    }

    public static int ThmGraduatedSymbolFieldHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolFieldHelpId(); }
    }

    public static int ThmGraduatedSymbolGraduationSqrtHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolGraduationSqrtHelpId(); }
    }

    public static int ThmGraduatedSymbolGraduationConstHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolGraduationConstHelpId(); }
    }

    public static int ThmGraduatedSymbolGraduationLogHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolGraduationLogHelpId(); }
    }

    public static int ThmGraduatedSymbolPositiveSymbolHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolPositiveSymbolHelpId(); }
    }

    public static int ThmGraduatedSymbolNegativeSymbolHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolNegativeSymbolHelpId(); }
    }

    public static int ThmGraduatedSymbolShowNegativeValuesHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolShowNegativeValuesHelpId(); }
    }

    public static int ThmGraduatedSymbolSizeHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolSizeHelpId(); }
    }

    public static int ThmGraduatedSymbolIncreaseSizeHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolIncreaseSizeHelpId(); }
    }

    public static int ThmGraduatedSymbolDecreaseSizeHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolDecreaseSizeHelpId(); }
    }

    public static int ThmGraduatedSymbolAtValueHelpId
    {
      get { return ConstantsC.ThmGraduatedSymbolAtValueHelpId(); }
    }

    public static int ThmDotDensityMapsHelpId
    {
      get { return ConstantsC.ThmDotDensityMapsHelpId(); }
    }

    public static int ThmDotDensityFieldHelpId
    {
      get { return ConstantsC.ThmDotDensityFieldHelpId(); }
    }

    public static int ThmDotDensityChartTypeSquareHelpId
    {
      get { return ConstantsC.ThmDotDensityChartTypeSquareHelpId(); }
    }

    public static int ThmDotDensityChartTypeCircleHelpId
    {
      get { return ConstantsC.ThmDotDensityChartTypeCircleHelpId(); }
    }

    public static int ThmDotDensitySizeHelpId
    {
      get { return ConstantsC.ThmDotDensitySizeHelpId(); }
    }

    public static int ThmDotDensityIncreaseSizeHelpId
    {
      get { return ConstantsC.ThmDotDensityIncreaseSizeHelpId(); }
    }

    public static int ThmDotDensityDecreaseSizeHelpId
    {
      get { return ConstantsC.ThmDotDensityDecreaseSizeHelpId(); }
    }

    public static int ThmDotDensityValuePerDotHelpId
    {
      get { return ConstantsC.ThmDotDensityValuePerDotHelpId(); }
    }

    public static int ThmDotDensityDotColorHelpId
    {
      get { return ConstantsC.ThmDotDensityDotColorHelpId(); }
    }

    public static int ThmIndividualMapsHelpId
    {
      get { return ConstantsC.ThmIndividualMapsHelpId(); }
    }

    public static int ThmIndividualFieldHelpId
    {
      get { return ConstantsC.ThmIndividualFieldHelpId(); }
    }

    public static int ThmIndividualColorPaletteHelpId
    {
      get { return ConstantsC.ThmIndividualColorPaletteHelpId(); }
    }

    /// <summary>
    /// The theme file commands (save as template, save, remove, refresh) and the theme style each
    /// have their own id here, separate from the per-map-kind ids above.
    /// </summary>
    public static int ThmFileSaveAsTemplateHelpId
    {
      get { return ConstantsC.ThmFileSaveAsTemplateHelpId(); }
    }

    public static int ThmFileSaveHelpId
    {
      get { return ConstantsC.ThmFileSaveHelpId(); }
    }

    public static int ThmFileRemoveHelpId
    {
      get { return ConstantsC.ThmFileRemoveHelpId(); }
    }

    public static int ThmFileRefreshHelpId
    {
      get { return ConstantsC.ThmFileRefreshHelpId(); }
    }

    public static int ThmThemeStyleHelpId
    {
      get { return ConstantsC.ThmThemeStyleHelpId(); }
    }

    #endregion

    #region Locate (882251)

    /// <summary>
    /// These dialog help ids forward to ConstantsC like the others. They sit apart from the Li360
    /// account values further down, and none of them depend on those values.
    /// </summary>
    public static int LiApiSignUpDialogHelpId
    {
      get { return ConstantsC.LiApiSignUpDialogHelpId(); }
    }

    public static int LiApiCredentialDialogHelpId
    {
      get { return ConstantsC.LiApiCredentialDialogHelpId(); }
    }

    public static int LiApiUpgradePlanHelpId
    {
      get { return ConstantsC.LiApiUpgradePlanHelpId(); }
    }

    public static int LiApiAddOtherAccountHelpId
    {
      get { return ConstantsC.LiApiAddOtherAccountHelpId(); }
    }

    public static int LiApiForgotCredentialsDialogHelpId
    {
      get { return ConstantsC.LiApiForgotCredentialsDialogHelpId(); }
    }

    #endregion

    #region Time Series

    /// <summary>
    /// The property name says Dialog but it reads ConstantsC.TimeSeriesExportHelpId. There is one
    /// id for the export dialog.
    /// </summary>
    public static int TimeSeriesExportDialogHelpId
    {
      get { return ConstantsC.TimeSeriesExportHelpId(); }
    }

    #endregion

    #endregion

    #region Register

    /// <summary>
    /// These three private path properties call ConstantsC on every read. _appSoftwarePath is the
    /// root used by _regKeyPath. The other two are value names that are looked up inside that
    /// subkey, not separate key paths.
    /// </summary>
    private static string _appSoftwarePath
    {
      get { return ConstantsC.RegAppSoftware(); }
    }

    private static string _registeredOrgPath
    {
      get { return ConstantsC.RegRegisteredOrganizationPath(); }
    }

    private static string _registeredOwnerPath
    {
      get { return ConstantsC.RegRegisteredOwnerPath(); }
    }

    /// <summary>
    /// The value name comes from ConstantsC and is looked up by GetKeyValue under the versioned
    /// subkey. The as-string cast returns null when the subkey is missing, when the value is
    /// missing, or when the stored value is not a string (a DWORD, for example). It never throws
    /// for those cases.
    /// </summary>
    public static string RegisteredOrg
    {
      get { return GetKeyValue(_registeredOrgPath) as string; }
    }

    /// <summary>
    /// Works the same way as RegisteredOrg, only with the owner value name. It also reads the
    /// registry on every access, so a changed registry value shows up on the next read.
    /// </summary>
    public static string RegisteredOwner
    {
      get { return GetKeyValue(_registeredOwnerPath) as string; }
    }

    /// <summary>
    /// Builds the subkey path from the application software path and the integer version, with a
    /// trailing backslash. For example, a version of 1700 gives "&lt;software path&gt;\1700\".
    /// Changing TeltaTroVersion therefore changes which registry subtree is read.
    /// </summary>
    private static string _regKeyPath
    {
      // TeltaTroVersion is formatted as a plain integer here, so the subkey name must match that
      // exact digit string.
      get { return _appSoftwarePath + @"\" + TeltaTroVersion + @"\"; }
    }

    /// <summary>
    /// Returns the raw registry object so each caller chooses its own cast. The key is opened and
    /// disposed inside this call, and nothing is held open between reads. The result is null
    /// whenever the subkey or the named value is absent.
    /// </summary>
    private static object GetKeyValue(string name)
    {
      object retVal;
      // OpenSubKey with one argument opens the key read-only and returns null if the subkey does
      // not exist. A using statement on a null reference is allowed and simply skips disposal, so
      // a missing key does not throw here.
      using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(_regKeyPath))
      {
        // The null-conditional operator turns a missing key into a null result. GetValue also
        // returns null when the name is not present, and by default it expands environment
        // variables in expandable-string values before returning them.
        retVal = key?.GetValue(name);
      }

      return retVal;
    }

    #endregion

    #region ToolNames

    /// <summary>
    /// The tool-name members are typed as int, not string. Each read forwards to the matching
    /// ConstantsC method, and nothing else in this class uses them.
    /// </summary>
    public static int ToolNameFontFamily
    {
      get { return ConstantsC.ToolNameFontFamily(); }
    }

    public static int ToolNameFontSize
    {
      get { return ConstantsC.ToolNameFontSize(); }
    }

    public static int ToolNameFontBold
    {
      get { return ConstantsC.ToolNameFontBold(); }
    }

    public static int ToolNameFontItalic
    {
      get { return ConstantsC.ToolNameFontItalic(); }
    }

    public static int ToolNameFontUnderline
    {
      get { return ConstantsC.ToolNameFontUnderline(); }
    }

    public static int ToolNameFontShadow
    {
      get { return ConstantsC.ToolNameFontShadow(); }
    }

    public static int ToolNameFontStyle
    {
      get { return ConstantsC.ToolNameFontStyle(); }
    }

    public static int ToolNameFontHalo
    {
      get { return ConstantsC.ToolNameFontHalo(); }
    }

    public static int ToolNameFontAllCaps
    {
      get { return ConstantsC.ToolNameFontAllCaps(); }
    }

    public static int ToolNameFontDblSpace
    {
      get { return ConstantsC.ToolNameFontDblSpace(); }
    }

    public static int ToolNameFontExtStyle
    {
      get { return ConstantsC.ToolNameFontExtStyle(); }
    }

    public static int ToolNameFontFgColor
    {
      get { return ConstantsC.ToolNameFontFgColor(); }
    }

    public static int ToolNameFontBgColor
    {
      get { return ConstantsC.ToolNameFontBgColor(); }
    }

    public static int ToolNameFont
    {
      get { return ConstantsC.ToolNameFont(); }
    }

    #endregion

    #region Min/Max

    /// <summary>
    /// The font-size bounds come from ConstantsC on each read. Nothing here clamps a size, and
    /// nothing checks that MinFontSize is not greater than MaxFontSize, so callers must apply these
    /// limits themselves.
    /// </summary>
    public static int MaxFontSize
    {
      get { return ConstantsC.MaxFontSize(); }
    }

    public static int MinFontSize
    {
      get { return ConstantsC.MinFontSize(); }
    }

    #endregion

    #region TeltaTro Version

    /// <summary>
    /// Besides being public, this value is also used to build the registry path in _regKeyPath. If
    /// ConstantsC returns a different version, RegisteredOrg and RegisteredOwner read from a
    /// different subkey.
    /// </summary>
    public static int TeltaTroVersion => ConstantsC.TeltaTroVersion();

    /// <summary>
    /// This is a separate integer from TeltaTroVersion and plays no part in the registry path. Only
    /// TeltaTroVersion feeds _regKeyPath.
    /// </summary>
    public static int TeltaTroFullVersion => ConstantsC.TeltaTroFullVersion();

    /// <summary>
    /// Returned as a System.Version object, which is why the System namespace is imported. Callers
    /// can compare versions with Version's comparison operators instead of comparing numbers by
    /// hand.
    /// </summary>
    public static Version TeltaTroFileVersion => ConstantsC.TeltaTroFileVersion();

    /// <summary>
    /// A separate integer from ConstantsC, with no link in this class to the other version values.
    /// </summary>
    public static int TeltaTroRibbonStateVersion => ConstantsC.TeltaTroRibbonStateVersion();

    /// <summary>
    /// Both folder getters return ConstantsC's path string as is. This class neither creates the
    /// folder nor checks that it exists.
    /// </summary>
    public static string TeltaTroLocalAppDataFolder
    {
      get { return ConstantsC.GetProLocalAppDataFolder(); }
    }

    public static string TeltaTroTempFolder
    {
      get { return ConstantsC.GetProTempFolder(); }
    }

    /// <summary>
    /// Forwarded from ConstantsC as a string. Nothing here parses it or compares it against known
    /// values.
    /// </summary>
    public static string TeltaTroChannel
    {
      get { return ConstantsC.TeltaTroChannel(); }
    }

    #endregion

    #region Locate + Analytics Main Configuration (#866998)

    /// <summary>
    /// The account values are fetched from ConstantsC on every read and never stored here, so a
    /// caller that needs a stable value across several steps should read it once and keep the local
    /// copy.
    /// </summary>
    public static string Li360UserId
    {
      get { return ConstantsC.Li360UserId(); }
    }

    /// <summary>
    /// A boolean pass-through from ConstantsC. It is independent of SubscriptionPlan below, which
    /// has its own getter and setter.
    /// </summary>
    public static bool IsSubscription
    {
      get { return ConstantsC.IsSubscription(); }
    }

    /// <summary>
    /// Like the Li360 user id, the password, key and secret are plain strings forwarded from
    /// ConstantsC on each read. This class neither checks nor transforms them.
    /// </summary>
    public static string Li360Password
    {
      get { return ConstantsC.Li360Password(); }
    }

    public static string Li360Key
    {
      get { return ConstantsC.Li360Key(); }
    }

    public static string Li360Secret
    {
      get { return ConstantsC.Li360Secret(); }
    }

    #endregion

    #region CommandModeBits

    /// <summary>
    /// The command-mode values are forwarded ints. How they are combined or tested is up to the
    /// callers and ConstantsC; this class only passes them through.
    /// </summary>
    public static int CommandModeCompile
    {
      get { return ConstantsC.CommandModeCompile(); }
    }

    public static int CommandModeInterpret
    {
      get { return ConstantsC.CommandModeInterpret(); }
    }

    public static int CommandModeProgram
    {
      get { return ConstantsC.CommandModeProgram(); }
    }

    public static int CommandModeLink
    {
      get { return ConstantsC.CommandModeLink(); }
    }

    #endregion

    #region CmDINFO

    /// <summary>
    /// The three CmdInfo values each call ConstantsC on every read. Like the rest of the
    /// expression-bodied members, they are read-only.
    /// </summary>
    public static int CmdInfoFlag => ConstantsC.CmdInfoFlag();
    public static int CmdInfoToolBtnId => ConstantsC.CmdInfoToolBtnId();
    public static int CmdInfoMenuId => ConstantsC.CmdInfoMenuId();

    #endregion

    #region Culture code

    /// <summary>
    /// Returned as a raw string. It is not turned into a CultureInfo here, so callers that need
    /// culture behaviour must do that conversion themselves.
    /// </summary>
    public static string CultureCode
    {
      get { return ConstantsC.CultureCode(); }
    }

    #endregion

    #region Setting Subscription Plans

    /// <summary>
    /// Unlike the other pass-throughs, this wraps a ConstantsC property rather than a method. A set
    /// writes straight into ConstantsC with no check here, so every later read anywhere in the
    /// process sees the new plan.
    /// </summary>
    public static string SubscriptionPlan
    {
      get { return ConstantsC.SubscriptionPlan; }
      set { ConstantsC.SubscriptionPlan = value; }
    }

    #endregion

    #region IconSize

    /// <summary>
    /// The two icon sizes are fixed literals that do not depend on ConstantsC. The large size of 32
    /// is exactly twice the small size of 16.
    /// </summary>
    public static int LargeIconSize
    {
      get { return 32; }
    }

    public static int SmallIconSize
    {
      get { return 16; }
    }

    #endregion

    #region DotDensity

/// <summary>
/// Returns the minimum width of a square in twips
/// </summary>
    public static short ThmDotDensitySquareMinWidth
    {
      // Returned as short, so arithmetic on it is done in int under C#'s promotion rules. At 1440
      // twips per inch, a value of 144 would be a tenth of an inch.
      get { return ConstantsC.ThmDotDensitySquareMinWidth(); }
    }

/// <summary>
/// Returns the minimum width of a circle in twips
/// </summary>
    public static short ThmDotDensityCircleMinWidth
    {
      get { return ConstantsC.ThmDotDensityCircleMinWidth(); }
    }

/// <summary>
/// Returns the maximum width of a dot in twips
/// </summary>
    public static short ThmDotDensityMaxDotWidth
    {
      // Nothing in this class checks that this maximum is at least as large as the square and
      // circle minimum widths above. Any such ordering comes only from ConstantsC.
      get { return ConstantsC.ThmDotDensityMaxDotWidth(); }
    }

    #endregion

    #region Honeycombing

    /// <summary>
    /// The control-list getters each return ConstantsC's string on every read. Any splitting or
    /// parsing of that string is left to the callers.
    /// </summary>
    public static string LayoutStyleControls
    {
      get { return ConstantsC.LayoutStyleControls(); }
    }

    public static string LayoutFrameStyleControls
    {
      get { return ConstantsC.LayoutFrameStyleControls(); }
    }

    public static string LegendGridStyleControls
    {
      get { return ConstantsC.LegendGridStyleControls(); }
    }

    public static string LabelContentControls
    {
      get { return ConstantsC.LabelContentControls(); }
    }

    public static string LabelPlacementControls
    {
      get { return ConstantsC.LabelPlacementControls(); }
    }

    public static string LabelStyleControls
    {
      get { return ConstantsC.LabelStyleControls(); }
    }

    public static string LayerTranslucencyControls
    {
      get { return ConstantsC.LayerTranslucencyControls(); }
    }

    public static string LayerStyleControls
    {
      get { return ConstantsC.LayerStyleControls(); }
    }

    public static string LayerImageStyleControls
    {
      get { return ConstantsC.LayerImageStyleControls(); }
    }

    #endregion

    #region ToolbarHelpIds
    /// <summary>
    /// Unlike the properties above, these public static fields are assigned once, no later than the
    /// first access to a static field of this class. Any later change in ConstantsC's answer is not
    /// reflected. Because they are writable fields, an assignment changes the value for all
    /// readers. If one of these ConstantsC calls throws, the exception surfaces as a
    /// TypeInitializationException and the class can no longer be used.
    /// </summary>
    public static int RibbonCustomizationDialogHelpId = ConstantsC.RibbonCustomizationDialogHelpID();
    public static int QatCustomizationDialogHelpId = ConstantsC.QATCustomizationDialogHelpID();
    public static int MiniToolbarCustomizationDialogHelpId = ConstantsC.MiniToolbarCustomizationDialogHelpID();
    public static int LayoutToolbarCustomizationDialogHelpId = ConstantsC.LayoutToolbarCustomizationDialogHelpID();
    #endregion
  }
}
