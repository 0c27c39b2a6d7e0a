/*
 * Builds the rows of the advanced output panel. Setting SuggestedRaster_Info or calling CheckProps
 * rebuilds MasterPropertyList from the suggested raster's cell size, columns and rows. Each row is
 * keyed by the same ID as the PropertyId attribute on the matching property. Cell size shows only
 * for non-image field types, while columns and rows always show.
 */
using System.Collections.Generic;
using System.ComponentModel;
using TeltaTro.RasterEngine.Common;
using TeltaTro.RasterEngine.UI.ViewModels;

namespace TeltaTro.RasterEngine.UI.Controls
{
    /// <summary>A row of the advanced output panel and whether it shows.</summary>
    public class OutputSettingItem
    {
        public string Id { get; set; }

        public object Value { get; set; }

        public bool IsVisible { get; set; }
    }

    /// <summary>
    /// Advanced output settings for a suggested raster: rows visible only where the output
    /// type uses them.
    /// </summary>
    public class OutputSettingAdvViewModel : BaseVm
    {
        private SuggestedRasterInfo _suggestedRasterInfo;

        public OutputSettingAdvViewModel()
        {
            MasterPropertyList = new Dictionary<string, OutputSettingItem>();
        }

        /// <summary>
        /// The dictionary is never reassigned, but it is cleared and refilled on every refresh, so
        /// values set on its items are replaced.
        /// </summary>
        public Dictionary<string, OutputSettingItem> MasterPropertyList { get; private set; }

        public SuggestedRasterInfo SuggestedRaster_Info
        {
            get { return _suggestedRasterInfo; }
            set
            {
                // The field must be set before InitSuggestedRaster, which reads it. Only
                // SuggestedRaster_Info is announced here, not MasterPropertyList as in CheckProps.
                _suggestedRasterInfo = value;
                InitSuggestedRaster();
                NotifyPropertyChanged("SuggestedRaster_Info");
            }
        }

        [DisplayName("Gridding_CellSize"), PropertyId("ID_OutputAdv_CellSize")]
        public double CellSize { get; set; }

        [DisplayName("Gridding_RasterBounds_Columns"), PropertyId("ID_OutputAdv_Columns")]
        public int Columns { get; set; }

        [DisplayName("Gridding_RasterBounds_Rows"), PropertyId("ID_OutputAdv_Rows")]
        public int Rows { get; set; }

        /// <summary>Refreshes the rows from the suggested raster.</summary>
        public void CheckProps()
        {
            InitSuggestedRaster();
            NotifyPropertyChanged("MasterPropertyList");
        }

        public void InitSuggestedRaster()
        {
            // The list is cleared first, so a null suggestion leaves it empty while CellSize,
            // Columns and Rows keep their old values.
            MasterPropertyList.Clear();
            if (_suggestedRasterInfo == null)
                return;
            CellSize = _suggestedRasterInfo.CellSize;
            Columns = _suggestedRasterInfo.Columns;
            Rows = _suggestedRasterInfo.Rows;
            // For example, FieldType Image or ImagePalette gives false, which hides the cell-size
            // row and leaves Columns and Rows visible. Any other type shows all three.
            bool isGrid = _suggestedRasterInfo.FieldType != RasterFieldType.Image && _suggestedRasterInfo.FieldType != RasterFieldType.ImagePalette;
            // Value is copied when the row is built, so later changes to CellSize do not reach the
            // row until the next rebuild.
            MasterPropertyList["ID_OutputAdv_CellSize"] = new OutputSettingItem { Id = "ID_OutputAdv_CellSize", Value = CellSize, IsVisible = isGrid };
            MasterPropertyList["ID_OutputAdv_Columns"] = new OutputSettingItem { Id = "ID_OutputAdv_Columns", Value = Columns, IsVisible = true };
            MasterPropertyList["ID_OutputAdv_Rows"] = new OutputSettingItem { Id = "ID_OutputAdv_Rows", Value = Rows, IsVisible = true };
        }
    }
}
