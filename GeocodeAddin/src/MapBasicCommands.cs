/*
 * Holds command strings; Tableinfo carries two composite-format placeholders, {0} and {1}.
 */
namespace GeocodeAddin
{
    public class MapBasicCommands
    {
        public static readonly string Numtables = "NumTables()";
        public static readonly string Tableinfo = "TableInfo({0}, {1} )";
    }
}
