/*
 * Declares value types that reserve fixed-size blocks laid out like native C++ classes, with no
 * readable member. Each struct takes its byte count from the Size in its StructLayout attribute
 * and holds one private alignment field of long or int. That field fixes 8-byte or 4-byte
 * alignment, and the remaining bytes have no managed name. Several container types nest a node or
 * association struct, reached as Outer.Inner.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// Size 0x76 gives 118 bytes, the number carried in the name. The long field covers the first 8
/// bytes and sets 8-byte alignment, and the other 110 bytes have no managed name.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x76), NativeCppClass, UnsafeValueType, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41)]
internal struct NativeRecord118
{
    /// <summary>
    /// The field's type alone sets the alignment: long gives 8 bytes and int would give 4, while
    /// the Size above stays the total.
    /// </summary>
    private long alignment;
}

/// <summary>
/// Size is 30 bytes, and each NativeRecord name from here on states the decimal value of its Size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=30), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass, UnsafeValueType]
internal struct NativeRecord30
{
    private long alignment;
}

/// <summary>
/// 0x21 is 33 bytes, which is not a multiple of the 8-byte alignment. All ten long-aligned
/// NativeRecord types carry UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x21), NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41), Microsoft.VisualC.DebugInfoInPDB, UnsafeValueType]
internal struct NativeRecord33
{
    private long alignment;
}

/// <summary>
/// 0x22 is 34 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x22), Microsoft.VisualC.MiscellaneousBits(0x41), UnsafeValueType, NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
internal struct NativeRecord34
{
    private long alignment;
}

/// <summary>
/// 0x25 is 37 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x25), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41), UnsafeValueType, NativeCppClass]
internal struct NativeRecord37
{
    private long alignment;
}

/// <summary>
/// 0x27 is 39 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x27), UnsafeValueType, Microsoft.VisualC.MiscellaneousBits(0x41), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct NativeRecord39
{
    private long alignment;
}

/// <summary>
/// Size is written in decimal here: 40 bytes, five longs wide.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41), UnsafeValueType]
internal struct NativeRecord40
{
    private long alignment;
}

/// <summary>
/// 0x2a is 42 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x2a), UnsafeValueType, NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41)]
internal struct NativeRecord42
{
    private long alignment;
}

/// <summary>
/// 0x2b is 43 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x2b), Microsoft.VisualC.DebugInfoInPDB, UnsafeValueType, Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass]
internal struct NativeRecord43
{
    private long alignment;
}

/// <summary>
/// 0x2d is 45 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x2d), Microsoft.VisualC.DebugInfoInPDB, UnsafeValueType, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41)]
internal struct NativeRecord45
{
    private long alignment;
}

/// <summary>
/// 20 bytes with an int field, so 4-byte alignment. This record and the 28, 36 and 12-byte ones
/// lack UnsafeValueType, unlike the long-aligned records above.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=20), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass]
internal struct NativeRecord20
{
    private int alignment;
}

/// <summary>
/// 28 bytes, seven int widths.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=28), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass]
internal struct NativeRecord28
{
    private int alignment;
}

/// <summary>
/// 0x24 is 36 bytes, nine int widths.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x24), NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41), Microsoft.VisualC.DebugInfoInPDB]
internal struct NativeRecord36
{
    private int alignment;
}

/// <summary>
/// 12 bytes, three int widths.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=12), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41)]
internal struct NativeRecord12
{
    private int alignment;
}

/// <summary>
/// 0x10 is 16 bytes, two longs wide.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x10), Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
internal struct AFX_EXCEPTION_LINK
{
    private long alignment;
}

/// <summary>
/// 0x70 is 112 bytes at 8-byte alignment.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x70), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CArchive
{
    private long alignment;
}

/// <summary>
/// 0x20 is 32 bytes, the same size as CFile and CFileException.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x20), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CArchiveException
{
    private long alignment;
}

/// <summary>
/// 40 bytes. CDWordArray, CObArray, CPtrArray, CStringArray, CUIntArray and CWordArray share this
/// size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CByteArray
{
    private long alignment;
}

/// <summary>
/// 40 bytes, like the other array structs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CDWordArray
{
    private long alignment;
}

/// <summary>
/// 0x10 is 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x10), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CDumpContext
{
    private long alignment;
}

/// <summary>
/// 16 bytes, far smaller than the four 288-byte exception structs in this file.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x10), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CException
{
    private long alignment;
}

/// <summary>
/// 0x20 is 32 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x20), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CFile
{
    private long alignment;
}

/// <summary>
/// 32 bytes, matching CFile.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x20), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CFileException
{
    private long alignment;
}

/// <summary>
/// 0x30 is 48 bytes, the same as CRuntimeClass.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x30), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CFileFind
{
    private long alignment;
}

/// <summary>
/// 0x120 is 288 bytes. The four 288-byte types here (this one, CMemoryException,
/// CNotSupportedException and CSimpleException) all carry UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x120), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, UnsafeValueType, NativeCppClass]
internal struct CInvalidArgException
{
    private long alignment;
}

/// <summary>
/// 0x38 is 56 bytes, the size of every map and list struct in this file.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB]
internal struct CMapPtrToPtr
{
    private long alignment;

    /// <summary>
    /// 0x18 is 24 bytes. It is named CMapPtrToPtr.CAssoc, and the CAssoc inside each other map is a
    /// distinct type.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x18), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41)]
    internal struct CAssoc
    {
        private long alignment;
    }
}

/// <summary>
/// 56 bytes with a 24-byte nested CAssoc.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), Microsoft.VisualC.MiscellaneousBits(0x40), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
internal struct CMapPtrToWord
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x18), Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
    internal struct CAssoc
    {
        private long alignment;
    }
}

/// <summary>
/// 56 bytes. The CMapString… types nest a 32-byte (0x20) CAssoc, while the CMapPtr… and CMapWord…
/// types nest a 24-byte one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CMapStringToOb
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x20), Microsoft.VisualC.MiscellaneousBits(0x41), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
    internal struct CAssoc
    {
        private long alignment;
    }
}

/// <summary>
/// 56 bytes with a 32-byte nested CAssoc.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CMapStringToPtr
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x20), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41)]
    internal struct CAssoc
    {
        private long alignment;
    }
}

/// <summary>
/// 56 bytes. Besides its 32-byte CAssoc, this type also nests CPair.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40), NativeCppClass]
internal struct CMapStringToString
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x20), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
    internal struct CAssoc
    {
        private long alignment;
    }

    /// <summary>
    /// CPair is public and marked CLSCompliant(false), but its internal enclosing struct still
    /// limits access to this assembly. 0x10 is 16 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x10), Microsoft.VisualC.MiscellaneousBits(0x41), CLSCompliant(false), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
    public struct CPair
    {
        private long alignment;
    }
}

/// <summary>
/// 56 bytes with a 24-byte nested CAssoc.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CMapWordToOb
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x18), Microsoft.VisualC.MiscellaneousBits(0x41), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
    internal struct CAssoc
    {
        private long alignment;
    }
}

/// <summary>
/// 56 bytes with a 24-byte nested CAssoc.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CMapWordToPtr
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x18), Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
    internal struct CAssoc
    {
        private long alignment;
    }
}

/// <summary>
/// 288 bytes and marked UnsafeValueType, like the other 0x120 types.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x120), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, UnsafeValueType, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CMemoryException
{
    private long alignment;
}

/// <summary>
/// Size 8 equals the long field's width, so the field covers the whole struct. CObject has the same
/// shape.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=8), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CNoTrackObject
{
    private long alignment;
}

/// <summary>
/// 288 bytes and marked UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x120), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40), UnsafeValueType, NativeCppClass]
internal struct CNotSupportedException
{
    private long alignment;
}

/// <summary>
/// 40 bytes, like the other array structs.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB]
internal struct CObArray
{
    private long alignment;
}

/// <summary>
/// 56 bytes with a 24-byte (0x18) nested CNode. CPtrList and CStringList have the same pair of
/// sizes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CObList
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x18), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41)]
    internal struct CNode
    {
        private long alignment;
    }
}

/// <summary>
/// 8 bytes, wholly covered by the long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CObject
{
    private long alignment;
}

/// <summary>
/// 8 bytes but only an int field, so alignment is 4 and the last 4 bytes have no managed name.
/// CSize matches this shape.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB]
internal struct CPoint
{
    private int alignment;
}

/// <summary>
/// 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CPtrArray
{
    private long alignment;
}

/// <summary>
/// 56 bytes with a 24-byte nested CNode.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CPtrList
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x18), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41)]
    internal struct CNode
    {
        private long alignment;
    }
}

/// <summary>
/// 0x10 is 16 bytes at 4-byte alignment, four int widths.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x10), NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB]
internal struct CRect
{
    private int alignment;
}

/// <summary>
/// 0x30 is 48 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x30), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass]
internal struct CRuntimeClass
{
    private long alignment;
}

/// <summary>
/// 288 bytes and marked UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x120), Microsoft.VisualC.MiscellaneousBits(0x40), UnsafeValueType, NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
internal struct CSimpleException
{
    private long alignment;
}

/// <summary>
/// 0x10 is 16 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x10), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40), NativeCppClass]
internal struct CSimpleList
{
    private long alignment;
}

/// <summary>
/// 8 bytes at 4-byte alignment, like CPoint.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=8), NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB]
internal struct CSize
{
    private int alignment;
}

/// <summary>
/// 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CStringArray
{
    private long alignment;
}

/// <summary>
/// 56 bytes with a 24-byte nested CNode.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), Microsoft.VisualC.MiscellaneousBits(0x40), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct CStringList
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x18), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41), NativeCppClass]
    internal struct CNode
    {
        private long alignment;
    }
}

/// <summary>
/// 56 bytes like the maps and lists, but unlike them it carries UnsafeValueType.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x38), Microsoft.VisualC.MiscellaneousBits(0x40), UnsafeValueType, NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
internal struct CTypeLibCache
{
    private long alignment;
}

/// <summary>
/// 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
internal struct CUIntArray
{
    private long alignment;
}

/// <summary>
/// 40 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=40), Microsoft.VisualC.MiscellaneousBits(0x40), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB]
internal struct CWordArray
{
    private long alignment;
}

/// <summary>
/// 0x40 is 64 bytes. It nests the 32-byte EHParameters, which is public and CLSCompliant(false)
/// like CPair.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=0x40), Microsoft.VisualC.MiscellaneousBits(0x41), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct EHExceptionRecord
{
    private long alignment;

    [StructLayout(LayoutKind.Sequential, Size=0x20), NativeCppClass, CLSCompliant(false), Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41)]
    public struct EHParameters
    {
        private long alignment;
    }
}

/// <summary>
/// 4 bytes, exactly one int. The five H… structs at the end of this file share this shape.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=4), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41)]
internal struct HBRUSH__
{
    private int alignment;
}

/// <summary>
/// 4 bytes, one int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass, Microsoft.VisualC.MiscellaneousBits(0x41), Microsoft.VisualC.DebugInfoInPDB]
internal struct HDC__
{
    private int alignment;
}

/// <summary>
/// 4 bytes, one int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41)]
internal struct HINSTANCE__
{
    private int alignment;
}

/// <summary>
/// 4 bytes, one int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=4), NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x41)]
internal struct HRSRC__
{
    private int alignment;
}

/// <summary>
/// 4 bytes, one int.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=4), Microsoft.VisualC.MiscellaneousBits(0x41), Microsoft.VisualC.DebugInfoInPDB, NativeCppClass]
internal struct HWND__
{
    private int alignment;
}
