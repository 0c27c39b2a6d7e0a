/*
 * Defines integer codes for comparison results, ownership modes and value kinds. Several
 * ALLTYPE_TYPE members set explicit values, so their integers are fixed by declaration rather than
 * by position.
 */
namespace TeltaTro.AllTypeWrapper {
    internal enum ALLTYPE_CMP {
        ALLTYPE_CMP_NULL,
        ALLTYPE_CMP_LT,
        ALLTYPE_CMP_EQUAL,
        ALLTYPE_CMP_GT
    };

    public enum ALLTYPE_OWNERSHIP {
        Adopt,
        Copy,
        Pointer
    };

    internal enum ALLTYPE_TYPE {
        DT_NONE,
        DT_CHAR,
        DT_DECIMAL,
        DT_INTEGER,
        DT_SMALLINT,
        DT_DATE,
        DT_LOGICAL,
        /// <summary>
        /// The explicit 8 skips 7. DT_KEYWORD, DT_PIDENT, DT_BINARY and DT_STYLE likewise leave
        /// gaps, and each member after them counts on from there.
        /// </summary>
        DT_FLOAT = 8,
        DT_MEMO,
        DT_PCHAR,
        DT_PEN,
        DT_BRUSH,
        DT_OBJECT,
        DT_SYMBOL,
        DT_FONT,
        DT_FLSTRING,
        DT_NULL,
        DT_KEY,
        DT_KEYWORD = 20,
        DT_IDENT,
        DT_SUBEDIDENT,
        DT_PIDENT = 24,
        DT_BINARY = 27,
        DT_ARRAY,
        DT_STRUCT,
        DT_PARAMETER,
        DT_SUBSELECT,
        DT_DEPSUBSELECT,
        DT_VARBYVAL,
        DT_VARBYREF,
        DT_STYLE = 36,
        DT_RASTER,
        DT_GRID,
        DT_WMS,
        DT_INTEGER64,
        DT_TIMESPAN,
        DT_TIME,
        DT_DATETIME
    };

    internal enum NumAllType_Types {
        /// <summary>
        /// Equals DT_DATETIME (43) plus one, so it counts the numbered slots, gaps included.
        /// </summary>
        NumAllType_Types = 44
    };
}
