/*
 * Declares fixed-size value types in the Ixbemex namespace whose contents managed code cannot
 * inspect. Each struct uses sequential layout with an explicit Size and exposes one private field
 * at offset 0. Only size and alignment matter: a value can be allocated, copied or passed by
 * pointer, but no member is readable. Size governs Marshal.SizeOf and sizeof, while the private
 * field's type sets alignment: a long gives 8, an int 4 and a short 2. A default or new instance
 * has every byte zero.
 */
using System.Runtime.InteropServices;

namespace Ixbemex {
    /// <summary>
    /// Eight bytes, the same as one long, so the storage field fills it with no padding. Most
    /// structs below share this shape.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct Rgf93Datum /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct RasterEngine /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct RasterImageInfo /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct RasterReprojector /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    /// <summary>
    /// Size forces 1040 bytes even though the short covers only two, and the rest is padding that
    /// no field names. Alignment stays at 2, so an array of these has a stride of 1040.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 1040) /* size = 1040 */]
    internal struct SAVED_DIR /* size=1040 */ {
        /* 0,0x2 */ private short storage;
    };

    /// <summary>
    /// Four bytes with 2-byte alignment, so it can sit at any even offset inside a containing
    /// struct.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4) /* size = 4 */]
    internal struct SmallPoint /* size=4 */ {
        /* 0,0x4 */ private short storage;
    };

    /// <summary>
    /// 72 bytes behind one long. This struct and the other SQL and string packet-item structs share
    /// this size, so Marshal.SizeOf reports 72 for each.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 72) /* size = 72 */]
    internal struct SQLDeleteExprPacketItem /* size=72 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 72) /* size = 72 */]
    internal struct SQLInsertExprPacketItem /* size=72 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct SQLParameterIdent /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 72) /* size = 72 */]
    internal struct SQLSelectExprPacketItem /* size=72 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 72) /* size = 72 */]
    internal struct SQLStatementExprPacketItem /* size=72 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 72) /* size = 72 */]
    internal struct SQLUpdateExprPacketItem /* size=72 */ {
        /* 0,0x8 */ private long storage;
    };

    /// <summary>
    /// Eight bytes but only 2-byte aligned because its field is a short, unlike the 8-byte structs
    /// built on a long.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct SRECT /* size=8 */ {
        /* 0,0x2 */ private short storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 72) /* size = 72 */]
    internal struct StringExprPacketItem /* size=72 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct StringNormalizer /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct StringNormalizerManager /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    /// <summary>
    /// Six bytes with 2-byte alignment, which is not a multiple of 4 or 8. Placing it at offset 0
    /// before a long forces 2 bytes of padding, so the long starts at 8.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 6) /* size = 6 */]
    internal struct UNIT_INFO /* size=6 */ {
        /* 0,0x2 */ private short storage;
    };

    /// <summary>
    /// 24 bytes, three times the long field, with 8-byte alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 24) /* size = 24 */]
    internal struct WMSImageInfo /* size=24 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct WMSMapDefinition /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    /// <summary>
    /// 64 bytes with 8-byte alignment. cToolSettings below has the same size and alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 64) /* size = 64 */]
    internal struct cAllStyle /* size=64 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cAreaStyle /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cBrush /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cCharsetConverter /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cCharsetInfo /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cCheckEsc /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cCheckEscCallback /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cEffSymbol /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cErrorFuncs /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cErrorSystem /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cFileSystem /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cFont /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cFontSymbol /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cLocaleInfo /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    /// <summary>
    /// Eight bytes, like cBrush and cFont. As a value type, assigning it copies all eight bytes
    /// instead of sharing one instance.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct PenHandle /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cResourceHandle /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cSymbol /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cTextStyle /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 64) /* size = 64 */]
    internal struct cToolSettings /* size=64 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct cVectorSymbol /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    /// <summary>
    /// 16 bytes with 8-byte alignment, twice the size of its declared field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16) /* size = 16 */]
    internal struct edtstruct /* size=16 */ {
        /* 0,0x8 */ private long storage;
    };

    /// <summary>
    /// Eight bytes declared around an int, so alignment is 4, not 8, and the last 4 bytes have no
    /// field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct mdbDATETIME /* size=8 */ {
        /* 0,0x4 */ private int storage;
    };

    /// <summary>
    /// Four bytes around a short, with 2-byte alignment.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 4) /* size = 4 */]
    internal struct miDATE /* size=4 */ {
        /* 0,0x2 */ private short storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct miDateTime /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct miTime /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 8) /* size = 8 */]
    internal struct miTimeSpan /* size=8 */ {
        /* 0,0x8 */ private long storage;
    };

    /// <summary>
    /// 522 bytes with 2-byte alignment. Since 522 is even, array elements pack with no gaps between
    /// them.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 522) /* size = 522 */]
    internal struct s_dir /* size=522 */ {
        /* 0,0x2 */ private short storage;
    };

    /// <summary>
    /// 12 bytes with 4-byte alignment from its int field. Since 12 divides by 4, array elements sit
    /// back to back.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 12) /* size = 12 */]
    internal struct s_fontfam /* size=12 */ {
        /* 0,0x4 */ private int storage;
    };

    /// <summary>
    /// 40 bytes with 8-byte alignment. wcursor below has the same size.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 40) /* size = 40 */]
    internal struct wcaret /* size=40 */ {
        /* 0,0x8 */ private long storage;
    };

    [StructLayout(LayoutKind.Sequential, Size = 40) /* size = 40 */]
    internal struct wcursor /* size=40 */ {
        /* 0,0x8 */ private long storage;
    };
}
