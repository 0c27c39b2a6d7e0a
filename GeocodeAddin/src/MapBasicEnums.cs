/*
 * Names integer attribute codes for table-information queries. They run 1 through 44 and then 47,
 * leaving 45 and 46 unassigned. Every value is explicit, so reordering members does not change any
 * code.
 */
namespace GeocodeAddin
{
    public class MapBasicEnums
    {
        /// <summary>
        /// Casting a member to int gives its code, for example TabInfoNrows gives 8.
        /// </summary>
        public enum TableInfo
        {
            TabInfoName = 1, TabInfoNum = 2, TabInfoType = 3, TabInfoNcols = 4, TabInfoMappable = 5, TabInfoReadonly = 6, TabInfoTemp = 7, TabInfoNrows = 8, TabInfoEdited = 9, TabInfoFastedit = 10, TabInfoUndo = 11, TabInfoMappableTable = 12, TabInfoUsermap = 13, TabInfoUserbrowse = 14, TabInfoUserclose = 15, TabInfoUsereditable = 16, TabInfoUserremovemap = 17, TabInfoUserdisplaymap = 18, TabInfoTabfile = 19, TabInfoMinx = 20, TabInfoMiny = 21, TabInfoMaxx = 22, TabInfoMaxy = 23, TabInfoSeamless = 24, TabInfoCoordsysMinx = 25, TabInfoCoordsysMiny = 26, TabInfoCoordsysMaxx = 27, TabInfoCoordsysMaxy = 28, TabInfoCoordsysClause = 29, TabInfoCoordsysName = 30, TabInfoNrefs = 31, TabInfoSupportMz = 32, TabInfoZUnitSet = 33, TabInfoZUnit = 34, TabInfoBrowserList = 35, TabInfoThemeMetadata = 36, TabInfoCoordsysClauseWithoutBounds = 37, TabInfoDescription = 38, TabInfoTableid = 39, TabInfoParenttableid = 40, TabInfoIsmanaged = 41, TabInfoAdskTextobject = 42, TabInfoOverrideCoordinateOrder = 43, TabInfoPersist = 44, TabInfoDataFormat = 47,
        }
    }
}
