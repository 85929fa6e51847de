/*
 * Wraps a native system-information library in a managed class: each public method passes a
 * numeric code to the imported QueryInterface function, turns the returned function pointer into a
 * typed delegate and calls it, normally with the shared Handle as the first argument. Most
 * wrappers go through the reflective SendCommand, which prepends Handle only once it is non-zero,
 * so LoadGpuHandle, which stores that handle, must run before any call whose delegate expects it.
 * Strings returned as native pointers are copied into managed strings, and this class frees the
 * native buffers. Failures surface as SysInfoException, or as false, null, ErrorResult or
 * ErrorValue in the catching methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

public class SystemInfoBridge
{
    /// <summary>
    /// ModeNone is zero and the other Mode values are distinct single bits, so any set of the
    /// non-zero ones can be OR-ed together without collisions.
    /// </summary>
    public const uint ModeNone = 0u;
    public const uint ModeOne = 1u;
    public const uint ModeTwo = 2u;
    public const uint ModeFour = 4u;
    public const uint ModeEight = 8u;
    public const uint LevelOne = 1u;
    public const uint LevelTwo = 2u;
    public const uint Bit2 = 2u;
    public const uint Bit4 = 4u;
    public const uint Bit8 = 8u;
    public const uint Bit16 = 16u;
    public const uint Bit32 = 32u;
    public const uint Bit64 = 64u;
    public const uint Bit128 = 128u;
    public const uint Bit256 = 256u;
    public const uint Bit512 = 512u;
    public const uint Bit1024 = 1024u;
    public const uint Bit2048 = 2048u;
    /// <summary>
    /// FamilyOne and FamilyTwo hold the same values as Class01000000 and Class02000000; the
    /// hex-style names of the Class, Group, Item and Range constants spell their own values in
    /// hexadecimal, e.g. 16777216 is 0x01000000.
    /// </summary>
    public const uint FamilyOne = 16777216u;
    public const uint FamilyTwo = 33554432u;
    /// <summary>
    /// Equals int.MaxValue, the largest uint that survives a cast to int without turning negative.
    /// </summary>
    public const uint MaxSigned = 2147483647u;
    /// <summary>
    /// Masks off everything but the top byte, e.g. Item01000401 &amp; FamilyMask gives 0x01000000,
    /// which is Class01000000.
    /// </summary>
    public const uint FamilyMask = 4278190080u;
    /// <summary>
    /// Clears only the lowest byte, e.g. Item01000401 (0x01000401) &amp; ItemMask gives 0x01000400,
    /// which is Group01000400.
    /// </summary>
    public const uint ItemMask = 4294967040u;
    /// <summary>
    /// Has the same bit pattern as ErrorResult (-1) cast to uint, so IsValidUint reports this value
    /// as invalid.
    /// </summary>
    public const uint AllBits = 4294967295u;
    /// <summary>
    /// Each Class value is a single bit from bit 24 up to bit 29, with ClassNone as zero.
    /// </summary>
    public const uint ClassNone = 0u;
    public const uint Class01000000 = 16777216u;
    public const uint Class02000000 = 33554432u;
    public const uint Class04000000 = 67108864u;
    public const uint Class08000000 = 134217728u;
    public const uint Class10000000 = 268435456u;
    public const uint Class20000000 = 536870912u;
    /// <summary>
    /// Each Group value is a Class bit plus a bit pattern in the two middle bytes, e.g.
    /// Group01000400 = 16777216 + 1024 = 16778240.
    /// </summary>
    public const uint Group01000100 = 16777472u;
    public const uint Group01000200 = 16777728u;
    public const uint Group01000400 = 16778240u;
    public const uint Group01000800 = 16779264u;
    public const uint Group01001000 = 16781312u;
    public const uint Group01002000 = 16785408u;
    public const uint Group01004000 = 16793600u;
    public const uint Group01008000 = 16809984u;
    public const uint Group01010000 = 16842752u;
    public const uint Group01020000 = 16908288u;
    public const uint Group01020100 = 16908544u;
    public const uint Group01020200 = 16908800u;
    public const uint Group01100000 = 17825792u;
    public const uint Group01100100 = 17826048u;
    /// <summary>
    /// Each Item value is its Group value plus a small number in the lowest byte, e.g. Item01000401
    /// = 16778240 + 1 = 16778241, and Item0100080A = 16779264 + 10.
    /// </summary>
    public const uint Item01000401 = 16778241u;
    public const uint Item01000402 = 16778242u;
    public const uint Item01000801 = 16779265u;
    public const uint Item01000802 = 16779266u;
    public const uint Item01000803 = 16779267u;
    public const uint Item01000804 = 16779268u;
    public const uint Item01000805 = 16779269u;
    public const uint Item01000806 = 16779270u;
    public const uint Item01000807 = 16779271u;
    public const uint Item01000808 = 16779272u;
    public const uint Item01000809 = 16779273u;
    public const uint Item0100080A = 16779274u;
    public const uint Item01001001 = 16781313u;
    public const uint Item01001002 = 16781314u;
    public const uint Item01001003 = 16781315u;
    public const uint Item01001004 = 16781316u;
    public const uint Item01001005 = 16781317u;
    public const uint Item01001006 = 16781318u;
    public const uint Item01001007 = 16781319u;
    public const uint Item01001008 = 16781320u;
    public const uint Item01001009 = 16781321u;
    public const uint Item01002001 = 16785409u;
    public const uint Item01002002 = 16785410u;
    public const uint Item01004001 = 16793601u;
    public const uint Item01004002 = 16793602u;
    public const uint Item01004003 = 16793603u;
    public const uint Item01004004 = 16793604u;
    public const uint Item01008001 = 16809985u;
    public const uint Item01008002 = 16809986u;
    public const uint Item01008003 = 16809987u;
    public const uint Item01008004 = 16809988u;
    public const uint Item01008005 = 16809989u;
    public const uint Item01008006 = 16809990u;
    public const uint Item01008007 = 16809991u;
    public const uint Item01008008 = 16809992u;
    public const uint Item01010001 = 16842753u;
    public const uint Item01020001 = 16908289u;
    public const uint Item01020002 = 16908290u;
    public const uint Item01020003 = 16908291u;
    public const uint Item01020004 = 16908292u;
    public const uint Item01020005 = 16908293u;
    public const uint Item01020006 = 16908294u;
    public const uint Item01020007 = 16908295u;
    public const uint Item01020008 = 16908296u;
    public const uint Item01020101 = 16908545u;
    public const uint Item01020102 = 16908546u;
    public const uint Item01020103 = 16908547u;
    public const uint Item01020104 = 16908548u;
    public const uint Item01020105 = 16908549u;
    public const uint Item01020107 = 16908551u;
    public const uint Item01020108 = 16908552u;
    /// <summary>
    /// These Group and Item values sit under Class02000000, following the same layout of class bit,
    /// group bits and low-byte index.
    /// </summary>
    public const uint Group02000100 = 33554688u;
    public const uint Group02000200 = 33554944u;
    public const uint Group02000400 = 33555456u;
    public const uint Group02000800 = 33556480u;
    public const uint Group02001000 = 33558528u;
    public const uint Group02002000 = 33562624u;
    public const uint Group02004000 = 33570816u;
    /// <summary>
    /// Holds the same value as Group02040000B (0x02040000 = 33554432 + 262144), so a switch cannot
    /// use both as case labels, and comparisons cannot tell them apart.
    /// </summary>
    public const uint Group02040000A = 33816576u;
    public const uint Group02010000 = 33619968u;
    public const uint Group02020000 = 33685504u;
    public const uint Group02040000B = 33816576u;
    public const uint Item02000401 = 33555457u;
    public const uint Item02000402 = 33555458u;
    public const uint Item02000801 = 33556481u;
    public const uint Item02000802 = 33556482u;
    public const uint Item02000803 = 33556483u;
    public const uint Item02001001 = 33558529u;
    public const uint Item02001002 = 33558530u;
    public const uint Item02001003 = 33558531u;
    public const uint Item02001004 = 33558532u;
    public const uint Item02001005 = 33558533u;
    public const uint Item02001006 = 33558534u;
    public const uint Item02002001 = 33562625u;
    public const uint Item02002002 = 33562626u;
    public const uint Item02002003 = 33562627u;
    public const uint Item02002004 = 33562628u;
    public const uint Item02002005 = 33562629u;
    public const uint Item02002006 = 33562630u;
    public const uint Item02002007 = 33562631u;
    public const uint Item02002008 = 33562632u;
    public const uint Item02002009 = 33562633u;
    public const uint Item0200200A = 33562634u;
    public const uint Item02004001 = 33570817u;
    public const uint Item02004002 = 33570818u;
    public const uint Item02004003 = 33570819u;
    public const uint Item02004004 = 33570820u;
    public const uint Item02004005 = 33570821u;
    public const uint Item02004006 = 33570822u;
    public const uint Item02004007 = 33570823u;
    public const uint Item02004008 = 33570824u;
    public const uint Item02004011 = 33570833u;
    public const uint Item0200400B = 33570827u;
    public const uint Item0200400D = 33570829u;
    public const uint Item0200400C = 33570828u;
    public const uint Item02004009 = 33570825u;
    public const uint Item0200400A = 33570826u;
    public const uint Item0200400E = 33570830u;
    public const uint Item0200400F = 33570831u;
    public const uint Item02004010 = 33570832u;
    public const uint Item02020001 = 33685505u;
    public const uint Item02020002 = 33685506u;
    public const uint Item02020003 = 33685507u;
    public const uint Item02020004 = 33685508u;
    public const uint Item02020005 = 33685509u;
    public const uint Item02020006 = 33685510u;
    public const uint Item02020007 = 33685511u;
    /// <summary>
    /// Group and Item values under Class08000000, e.g. Group08000800 = 134217728 + 2048 and
    /// Item08000801 adds 1.
    /// </summary>
    public const uint Group08000800 = 134219776u;
    public const uint Group08001000 = 134221824u;
    public const uint Group08002000 = 134225920u;
    public const uint Item08000801 = 134219777u;
    public const uint Item08001001 = 134221825u;
    public const uint Item08001002 = 134221826u;
    public const uint Item08001003 = 134221827u;
    public const uint Item08001004 = 134221828u;
    public const uint Item08002001 = 134225921u;
    public const uint Item08002002 = 134225922u;
    public const uint Item08002003 = 134225923u;
    public const uint Item08002004 = 134225924u;
    /// <summary>
    /// These Items carry only a class bit and a low-byte index with no group bits, so masking with
    /// ItemMask yields the bare Class value, e.g. 67108866 &amp; ItemMask = 67108864.
    /// </summary>
    public const uint Item04000002 = 67108866u;
    public const uint Item10000001 = 268435457u;
    public const uint Item10000002 = 268435458u;
    public const int Kind1 = 1;
    public const int Kind2 = 2;
    public const int Kind3 = 3;
    public const int Kind4 = 4;
    public const int ConstOne = 1;
    /// <summary>
    /// Equals byte.MaxValue, which is also what ErrorResult becomes when truncated to a byte, the
    /// value IsValidByte rejects.
    /// </summary>
    public const int ConstByteMax = 255;
    public const int Type1 = 1;
    public const int Type2 = 2;
    public const int Type3 = 3;
    public const int Type4 = 4;
    public const int Type5 = 5;
    public const int Type6 = 6;
    public const int Type7 = 7;
    public const int Type8 = 8;
    public const int Type9 = 9;
    public const int Type12 = 12;
    public const int Type13 = 13;
    public const int Type14 = 14;
    public const int Type16 = 16;
    public const int Type17 = 17;
    public const int Type18 = 18;
    public const int Type19 = 19;
    public const int Type20 = 20;
    public const int Type21 = 21;
    public const int Type22 = 22;
    /// <summary>
    /// Shares the value 22 with Type22, so the two are indistinguishable at run time.
    /// </summary>
    public const int Type22B = 22;
    public const int Type23 = 23;
    /// <summary>
    /// Single-bit int values from bit 0 to bit 9.
    /// </summary>
    public const int Mask1 = 1;
    public const int Mask2 = 2;
    public const int Mask4 = 4;
    public const int Mask8 = 8;
    public const int Mask16 = 16;
    public const int Mask32 = 32;
    public const int Mask64 = 64;
    public const int Mask128 = 128;
    public const int Mask256 = 256;
    public const int Mask512 = 512;
    /// <summary>
    /// Powers of two from 2^8 (256) up to 2^19 (524288).
    /// </summary>
    public const int Size256 = 256;
    public const int Size512 = 512;
    public const int Size1024 = 1024;
    public const int Size2048 = 2048;
    public const int Size4096 = 4096;
    public const int Size8192 = 8192;
    public const int Size16384 = 16384;
    public const int Size32768 = 32768;
    public const int Size65536 = 65536;
    public const int Size131072 = 131072;
    public const int Size262144 = 262144;
    public const int Size524288 = 524288;
    /// <summary>
    /// The first eight Range values are n * 0x01000000 + 0x100 for n from 1 to 8, e.g.
    /// Range03000100 = 50331648 + 256 = 50331904; they equal some Group values numerically but are
    /// typed int.
    /// </summary>
    public const int Range01000100 = 16777472;
    public const int Range02000100 = 33554688;
    public const int Range03000100 = 50331904;
    public const int Range04000100 = 67109120;
    public const int Range05000100 = 83886336;
    public const int Range06000100 = 100663552;
    public const int Range07000100 = 117440768;
    public const int Range08000100 = 134217984;
    public const int Range01000200 = 16777728;
    public const int Range01000400 = 16778240;
    public const int Step1 = 1;
    public const int Step2 = 2;
    public const int Step3 = 3;
    public const int Step4 = 4;
    public const int Step5 = 5;
    public const int Step6 = 6;
    public const int Step7 = 7;
    public const int Step8 = 8;
    public const int Step9 = 9;
    public const int State0 = 0;
    public const int State1 = 1;
    public const int State2 = 2;
    public const int State3 = 3;
    public const int State4 = 4;
    public const int Unit0 = 0;
    public const int Unit4 = 4;
    public const int ConstSeven = 7;
    public const int Order1 = 1;
    public const int Order2 = 2;
    public const int Order3 = 3;
    public const int ConstFortyEight = 48;
    public const int ConstSixtyFour = 64;
    public const int ConstEighty = 80;

    /// <summary>
    /// Maps a numeric code to a native function pointer, returning IntPtr.Zero when no entry exists
    /// for the code; nothing is cached, so every wrapper call queries again, and the library itself
    /// is loaded on the first call, which fails with DllNotFoundException if it cannot be found.
    /// </summary>
    [DllImport("cpuidsdk.dll", EntryPoint = "QueryInterface")]
    protected static extern IntPtr QueryInterface(uint interface_id);

    /// <summary>
    /// The native object pointer shared by every call; it starts as zero and is assigned only in
    /// LoadGpuHandle, and SendCommand uses its zero or non-zero state to decide whether to prepend
    /// it as the first argument.
    /// </summary>
    protected IntPtr Handle = IntPtr.Zero;
    /// <summary>
    /// Public, static and writable rather than const, so changing it changes every IsValid check,
    /// the status test in GetProcessorAllFeatures and the fallback result of GetAdapterIds for all
    /// instances.
    /// </summary>
    public static int ErrorResult = -1;
    /// <summary>
    /// Returned by GetSensorValue when anything throws; IsPositive reports it as not positive.
    /// </summary>
    public static float ErrorValue = -1.0f;

    /// <summary>
    /// Zero, negative values and NaN all give false, since NaN compares false with everything.
    /// </summary>
    public bool IsPositive(float value)
    {
        return (value > 0);
    }

    public bool IsPositiveDouble(double value)
    {
        return (value > 0);
    }

    /// <summary>
    /// Compares against the current ErrorResult, so with the default only -1 is rejected.
    /// </summary>
    public bool IsValidInt(int value)
    {
        return (value != ErrorResult);
    }

    /// <summary>
    /// The cast reinterprets the bits, so only 4294967295 maps to -1 and is rejected; 2147483648
    /// becomes int.MinValue and passes.
    /// </summary>
    public bool IsValidUint(uint value)
    {
        return ((int)value != ErrorResult);
    }

    /// <summary>
    /// With ErrorResult at -1 the truncated sentinel is still -1, so only short value -1 is
    /// rejected.
    /// </summary>
    public bool IsValidShort(short value)
    {
        return (value != unchecked((short)ErrorResult));
    }

    /// <summary>
    /// Truncating -1 to ushort gives 65535, so 65535 is the only rejected value.
    /// </summary>
    public bool IsValidUshort(ushort value)
    {
        return (value != unchecked((ushort)ErrorResult));
    }

    public bool IsValidSbyte(sbyte value)
    {
        return (value != unchecked((sbyte)ErrorResult));
    }

    /// <summary>
    /// Truncation keeps the low byte of ErrorResult: -1 gives 255, and if ErrorResult were set to
    /// 256 the sentinel would become 0 and a zero byte would count as invalid.
    /// </summary>
    public bool IsValidByte(byte value)
    {
        return (value != unchecked((byte)ErrorResult));
    }

    /// <summary>
    /// Runs while Handle is still zero, so SendCommand adds no arguments and the zero-parameter
    /// GetHandleProc matches; the boxed IntPtr result is unboxed and stored. Calling this again
    /// after Handle is set would prepend Handle to that zero-parameter delegate and break the
    /// argument count.
    /// </summary>
    public void LoadGpuHandle()
    {
        Handle = (IntPtr)SendCommand(typeof(GetHandleProc), 2203283495u);
    }

    /// <summary>
    /// Invokes a void entry point with Handle as its only argument; nothing is returned and Handle
    /// is left as it is.
    /// </summary>
    public void LoadBoardHandle()
    {
        SendCommand(typeof(LoadBoardProc), 2188604776u);
    }

    /// <summary>
    /// Resolves its entry point through QueryInterface directly but applies the same zero check as
    /// GetCommand, and passes Handle even when it is still zero.
    /// </summary>
    public void InitializeSensors(string dllPath, string dllFilename, int configFlag)
    {
        IntPtr funcaddr = QueryInterface(638910872u);

        if (funcaddr == IntPtr.Zero)
            throw new SysInfoException(638910872u);

        InitializeProc command = (InitializeProc)Marshal.GetDelegateForFunctionPointer
            (funcaddr, typeof(InitializeProc));

        int error_code = 0;
        int extended_error_code = 0;
        // The native function reports success only through a return value of exactly 1; the two
        // ref codes are read only to build the error text below.
        int condition = command(Handle, dllPath, dllFilename, configFlag, ref error_code, ref extended_error_code);

        if (condition != 1)
        {
            // For example, error_code 1 with extended code 2 produces "Error while deploying
            // driver: File not signed".
            throw new SysInfoException("Error while deploying driver: "
                + DllErrorCodesToString(error_code, extended_error_code));
        }
    }

    /// <summary>
    /// Invokes a void entry point with Handle; the result is discarded and Handle is not changed.
    /// </summary>
    public void LoadCpuHandle()
    {
        SendCommand(typeof(ReleaseProc), 2264932400u);
    }

    /// <summary>
    /// Another void call with Handle; Handle keeps its value afterwards, so later calls still pass
    /// the same pointer.
    /// </summary>
    public void ReleaseCpuHandle()
    {
        SendCommand(typeof(ResetProc), 1111689574u);
    }

    /// <summary>
    /// The ref argument makes the compiler pick the typed SendCommand overload instead of the
    /// reflective one; version starts at 0 and is returned as the native call leaves it.
    /// </summary>
    public int GetVersion()
    {
        int version = 0;
        SendCommand(typeof(GetVersionProc), 321397588u, ref version);
        return version;
    }

    /// <summary>
    /// The (int) cast unboxes the reflective result, which works only while the delegate's return
    /// type is exactly int; changing a delegate to return uint or long would make this cast throw
    /// InvalidCastException.
    /// </summary>
    public int GetProcessorCount()
    {
        return (int)SendCommand(typeof(GetIntProcL), 1947362951u);
    }

    /// <summary>
    /// The index is boxed and placed after Handle, in the same position as in the delegate's
    /// parameter list.
    /// </summary>
    public int GetIntIndexA(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntProcIndexA), 842334278u, procIndex);
    }

    public int GetIntIndexB(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntProcIndexF), 1879212151u, procIndex);
    }

    public int GetIntIndexC(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntProcIndexG), 907580488u, procIndex);
    }

    /// <summary>
    /// Arguments are passed positionally, so procIndex and coreIndex must stay in the order the
    /// delegate declares.
    /// </summary>
    public int GetIntPairA(int procIndex, int coreIndex)
    {
        return (int)SendCommand(typeof(GetIntCoreProc), 1669943385u, procIndex, coreIndex);
    }

    /// <summary>
    /// Three indices follow Handle in delegate order; reflection matches them by position only.
    /// </summary>
    public int GetIntTripleA(int procIndex, int coreIndex, int threadIndex)
    {
        return (int)SendCommand(typeof(GetIntThreadProc), 92297075u, procIndex, coreIndex, threadIndex);
    }

    /// <summary>
    /// Returns null when the native call gives back a null pointer; otherwise the caller gets a
    /// managed copy and the native buffer is freed inside SendCommand_StringResult.
    /// </summary>
    public string GetTextIndexA(int procIndex)
    {
        return SendCommand_StringResult(typeof(GetTextProcIndexA), 540083825u, procIndex);
    }

    public string GetTextIndexB(int procIndex)
    {
        return SendCommand_StringResult(typeof(GetTextProcIndexB), 1233289301u, procIndex);
    }

    public string GetTextIndexC(int procIndex)
    {
        return SendCommand_StringResult(typeof(GetTextProcIndexC), 1078344065u, procIndex);
    }

    public string GetTextIndexD(int procIndex)
    {
        return SendCommand_StringResult(typeof(GetTextProcIndexD), 20190228u, procIndex);
    }

    public string GetTextIndexE(int procIndex)
    {
        return SendCommand_StringResult(typeof(GetTextProcIndexE), 672471177u, procIndex);
    }

    /// <summary>
    /// The (float) cast unboxes the result and needs the delegate to return exactly float, not
    /// double.
    /// </summary>
    public float GetFloatIndexA(int procIndex)
    {
        return (float)SendCommand(typeof(GetFloatProcIndexA), 597129509u, procIndex);
    }

    /// <summary>
    /// True only when the native value is exactly 1; for example 0, 2 and -1 all give false.
    /// </summary>
    public bool HasFeature(int procIndex, int iset)
    {
        int supported = 1;
        return supported == (int)SendCommand(typeof(GetIsetProc), 2169833777u, procIndex, iset);
    }

    public float GetFloatPairA(int procIndex, int coreIndex)
    {
        return (float)SendCommand(typeof(GetFloatCoreProcA), 54994264u, procIndex, coreIndex);
    }

    public float GetFloatPairB(int procIndex, int coreIndex)
    {
        return (float)SendCommand(typeof(GetFloatCoreProcB), 310387329u, procIndex, coreIndex);
    }

    public float GetFloatPairC(int procIndex, int coreIndex)
    {
        return (float)SendCommand(typeof(GetFloatCoreProcC), 542508580u, procIndex, coreIndex);
    }

    public float GetFloatValueA()
    {
        return (float)SendCommand(typeof(GetFloatProc), 159716201u);
    }

    public float GetFloatIndexB(int procIndex)
    {
        return (float)SendCommand(typeof(GetFloatIndexProc), 859246720u, procIndex);
    }

    public int GetIntIndexD(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntIndexProcC), 286282793u, procIndex);
    }

    /// <summary>
    /// A direct typed call: the results come back only through the two ref parameters, and there is
    /// no status value to check.
    /// </summary>
    public void GetCacheCounts(int procIndex, int cacheLevel, int cacheType, ref int nbCaches, ref int size)
    {
        IntPtr funcaddr = QueryInterface(875829538u);

        if (funcaddr == IntPtr.Zero)
            throw new SysInfoException(875829538u);

        GetCacheInfoProc getcacheinfo = (GetCacheInfoProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetCacheInfoProc));

        // Handle is passed here even when it is zero, unlike the reflective path.
        getcacheinfo(Handle, procIndex, cacheLevel, cacheType, ref nbCaches, ref size);
    }

    /// <summary>
    /// The boxed result is an int, so it is first unboxed to int and then converted; unboxing
    /// straight to uint would throw InvalidCastException. In an unchecked context -1 becomes
    /// 4294967295.
    /// </summary>
    public uint GetUintIndexA(int procIndex)
    {
        return (uint)(int)SendCommand(typeof(GetIntIndexProcD), 285308528u, procIndex);
    }

    public int GetIntIndexE(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntProcIndexB), 842334279u, procIndex);
    }

    public int GetIntIndexF(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntProcIndexC), 126191456u, procIndex);
    }

    public int GetIntIndexG(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntProcIndexD), 2499871816u, procIndex);
    }

    public int GetIntIndexH(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntProcIndexE), 2552334617u, procIndex);
    }

    public int GetIntIndexI(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntIndexProc), 156783461u, procIndex);
    }

    public int GetIntIndexJ(int procIndex)
    {
        return (int)SendCommand(typeof(GetIntIndexProcB), 2165507097u, procIndex);
    }

    /// <summary>
    /// The flags are written only when the native status is not ErrorResult, and the status is
    /// returned unchanged.
    /// </summary>
    public int GetSupportPair(int procIndex, out bool supported, out bool enabled)
    {
        return GetProcessorAllFeatures(typeof(GetFlagPairProc), 2484496133, procIndex, out supported, out enabled);
    }

    public int GetSupportPairB(int procIndex, out bool supported, out bool enabled)
    {
        return GetProcessorAllFeatures(typeof(GetFlagPairProc), 59200312, procIndex, out supported, out enabled);
    }

    /// <summary>
    /// Same pattern as GetCacheCounts: typed delegate, Handle passed unconditionally, results only
    /// in the ref parameters.
    /// </summary>
    public void GetCacheAssociativity(int procIndex, int cacheLevel, int cacheType, ref int associativity, ref int linesize)
    {
        IntPtr funcaddr = QueryInterface(309355305);

        if (funcaddr == IntPtr.Zero)
            throw new SysInfoException(309355305);

        GetCacheLineProc getcacheline = (GetCacheLineProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetCacheLineProc));

        getcacheline(Handle, procIndex, cacheLevel, cacheType, ref associativity, ref linesize);
    }

    public float GetFloatIndexC(int procIndex)
    {
        return (float)SendCommand(typeof(GetFloatIndexProcB), 305665079, procIndex);
    }

    public int GetIntValueA()
    {
        return (int)SendCommand(typeof(GetIntProcA), 691283728);
    }

    public int GetIntValueB()
    {
        return (int)SendCommand(typeof(GetIntProcB), 1645282181);
    }

    public float GetFloatValueB()
    {
        return (float)SendCommand(typeof(GetFloatProcB), 2416052372);
    }

    public int GetIntValueC()
    {
        return (int)SendCommand(typeof(GetIntProcC), 2235794834);
    }

    public float GetFloatValueC()
    {
        return (float)SendCommand(typeof(GetFloatProcC), 2214879574);
    }

    public int GetIntValueD()
    {
        return (int)SendCommand(typeof(GetIntProcD), 2031683107);
    }

    public int GetIntValueE()
    {
        return (int)SendCommand(typeof(GetIntProcE), 961763409);
    }

    public int GetIntValueF()
    {
        return (int)SendCommand(typeof(GetIntProcF), 1898518920);
    }

    public int GetIntValueG()
    {
        return (int)SendCommand(typeof(GetIntProcG), 1426196611);

    }

    public int GetIntValueH()
    {
        return (int)SendCommand(typeof(GetIntProcH), 2015986326);
    }

    /// <summary>
    /// Both floats are boxed as float and so match GetFrequencyProc; passing doubles through the
    /// reflective call would not match the delegate's parameter types.
    /// </summary>
    public float ComputeFrequency(float fsb, float cpuClockMultiplier)
    {
        return (float)SendCommand(typeof(GetFrequencyProc), 151597352, fsb, cpuClockMultiplier);
    }

    public string GetTextValueA()
    {
        return SendCommand_StringResult(typeof(GetTextProcA), 272713730);
    }

    public string GetTextValueB()
    {
        return SendCommand_StringResult(typeof(GetTextProcB), 124938277);
    }

    public string GetTextValueC()
    {
        return SendCommand_StringResult(typeof(GetTextProcC), 1360216407);
    }

    public string GetTextValueD()
    {
        return SendCommand_StringResult(typeof(GetTextProcD), 286732917);
    }

    public string GetTextValueE()
    {
        return SendCommand_StringResult(typeof(GetTextProcE), 2248156969);
    }

    public string GetTextValueF()
    {
        return SendCommand_StringResult(typeof(GetTextProcF), 890849625);
    }

    /// <summary>
    /// GetCommand throws SysInfoException if the code is missing; otherwise both values come back
    /// through the ref parameters with no status.
    /// </summary>
    public void GetPcieLink(ref int busType, ref int linkWidth)
    {
        IntPtr funcaddr = GetCommand(1646617732);
        GetPcieLinkProc getpcielink = (GetPcieLinkProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetPcieLinkProc));
        getpcielink(Handle, ref busType, ref linkWidth);
    }

    /// <summary>
    /// Four values come back through ref parameters from a void native call, so a caller cannot
    /// tell success from failure here.
    /// </summary>
    public void GetMemorySlots(ref int nbSlots, ref int nbUsedSlots, ref int slotMap, ref int maxModuleSize)
    {
        IntPtr funcaddr = GetCommand(158632200);

        GetMemorySlotsProc getmemoryslots = (GetMemorySlotsProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetMemorySlotsProc));

        getmemoryslots(Handle, ref nbSlots, ref nbUsedSlots, ref slotMap, ref maxModuleSize);
    }

    public string GetTextValueG()
    {
        return SendCommand_StringResult(typeof(GetTextProcG), 143066449);
    }

    public string GetTextValueH()
    {
        return SendCommand_StringResult(typeof(GetTextProcH), 1963398533);
    }

    public string GetTextValueI()
    {
        return SendCommand_StringResult(typeof(GetTextProcI), 391410181);
    }

    public string GetTextValueJ()
    {
        return SendCommand_StringResult(typeof(GetTextProcJ), 1495749720);
    }

    public string GetTextValueK()
    {
        return SendCommand_StringResult(typeof(GetTextProcK), 1385666368);
    }

    public string GetTextValueL()
    {
        return SendCommand_StringResult(typeof(GetTextProcL), 2288464692);
    }

    public string GetTextValueM()
    {
        return SendCommand_StringResult(typeof(GetTextProc0), 872583783);
    }

    public string GetTextValueN()
    {
        return SendCommand_StringResult(typeof(GetTextProc1), 1764267874);
    }

    public string GetTextValueO()
    {
        return SendCommand_StringResult(typeof(GetTextProc2), 2199151897);
    }

    public string GetTextValueP()
    {
        return SendCommand_StringResult(typeof(GetTextProc3), 2419327888);
    }

    public string GetTextValueQ()
    {
        return SendCommand_StringResult(typeof(GetTextProc4), 1368473968);
    }

    public string GetTextValueR()
    {
        return SendCommand_StringResult(typeof(GetTextProc5), 1502881025);
    }

    public string GetTextValueS()
    {
        return SendCommand_StringResult(typeof(GetTextProc6), 1753692230);
    }

    public string GetTextValueT()
    {
        return SendCommand_StringResult(typeof(GetTextProc7), 1897944148);
    }

    public string GetTextValueU()
    {
        return SendCommand_StringResult(typeof(GetTextProc8), 338036551);
    }

    public int GetIntValueI()
    {
        return (int)SendCommand(typeof(GetIntProc9), 577337462);
    }

    /// <summary>
    /// The current text of szBuf is copied into unmanaged ANSI memory (a null szBuf gives a zero
    /// pointer), and the native call may replace that pointer through the ref argument.
    /// </summary>
    public int GetDeviceName(int deviceIndex, ref int size, ref string szBuf)
    {
        IntPtr funcaddr = GetCommand(2451665224);
        IntPtr pStr = Marshal.StringToHGlobalAnsi(szBuf);

        GetDeviceNameProc getdevicename = (GetDeviceNameProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetDeviceNameProc));

        // Any result other than 1 throws before szBuf is touched, so on failure the caller's szBuf
        // keeps its old value.
        int result = getdevicename(Handle, deviceIndex, ref size, ref pStr);

        if (result != 1)
            throw new SysInfoException("Error while getting ECC type");

        // On success szBuf is replaced with the text at whatever pointer the native call left in
        // pStr.
        szBuf = Marshal.PtrToStringAnsi(pStr);
        Marshal.FreeBSTR(pStr);

        return result;
    }

    public int GetIntValueJ()
    {
        return (int)SendCommand(typeof(GetIntProcI), 2509785193);
    }

    public int GetIntIndexK(int spdIndex)
    {
        return (int)SendCommand(typeof(GetIntSpdProc), 1935016247, spdIndex);
    }

    public int GetIntIndexL(int spdIndex)
    {
        return (int)SendCommand(typeof(GetIntSpdProcB), 395470194, spdIndex);
    }

    public string GetTextIndexF(int spdIndex)
    {
        return SendCommand_StringResult(typeof(GetTextSpdProc), 537002514, spdIndex);
    }

    public int GetIntIndexM(int spdIndex)
    {
        return (int)SendCommand(typeof(GetIntSpdProcC), 1629751153, spdIndex);
    }

    public string GetTextIndexG(int spdIndex)
    {
        return SendCommand_StringResult(typeof(GetTextSpdProcB), 1720845362, spdIndex);
    }

    public string GetTextIndexH(int spdIndex)
    {
        return SendCommand_StringResult(typeof(GetTextSpdProcC), 1732347393, spdIndex);
    }

    public string GetTextIndexI(int spdIndex)
    {
        return SendCommand_StringResult(typeof(GetTextSpdProcD), 2285916454u, spdIndex);
    }

    public float GetFloatIndexD(int spdIndex)
    {
        return (float)SendCommand(typeof(GetFloatSpdProc), 54088579, spdIndex);
    }

    public float GetFloatIndexE(int spdIndex)
    {
        return (float)SendCommand(typeof(GetFloatSpdProcB), 1107822179, spdIndex);
    }

    public float GetFloatIndexF(int spdIndex)
    {
        return (float)SendCommand(typeof(GetFloatSpdProcC), 671257091, spdIndex);
    }

    public float GetFloatIndexG(int spdIndex)
    {
        return (float)SendCommand(typeof(GetFloatSpdProcD), 2248282258u, spdIndex);
    }

    /// <summary>
    /// Goes through SendDateCommand, which calls a fixed GetSpdDateProc delegate and returns the
    /// native status along with year and week.
    /// </summary>
    public int GetSpdDate(int spdIndex, ref int year, ref int week)
    {
        return SendDateCommand(typeof(GetSpdDateProc), 558311540, spdIndex, ref year,
            ref week);
    }

    public int GetIntSpdIndexA(int spdIndex)
    {
        return (int)SendCommand(typeof(GetIntSpdProcD), 43193217, spdIndex);
    }

    public int GetIntSpdIndexB(int spdIndex)
    {
        return (int)SendCommand(typeof(GetIntSpdProcE), 1935831299, spdIndex);
    }

    public int GetIntSpdIndexC(int spdIndex)
    {
        return (int)SendCommand(typeof(GetIntSpdProcF), 1630036996, spdIndex);
    }

    /// <summary>
    /// Void native call: frequency, CL and voltage come back only through the ref parameters.
    /// </summary>
    public void GetSpdProfile(int spdIndex, int profileIndex, ref float _frequency, ref float _CL, ref float _nominalVDD)
    {
        IntPtr funcaddr = GetCommand(420517153);
        GetSpdProfileProc getspdprofile = (GetSpdProfileProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetSpdProfileProc));

        getspdprofile(Handle, spdIndex, profileIndex, ref _frequency, ref _CL, ref _nominalVDD);
    }

    /// <summary>
    /// Returns the native status unchanged, with no comparison against 1 or ErrorResult.
    /// </summary>
    public int GetSpdEpp(int spdIndex, ref int _eppRevision)
    {
        IntPtr funcaddr = GetCommand(1900359794);
        GetSpdEppProc getspdepp = (GetSpdEppProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetSpdEppProc));
        return getspdepp(Handle, spdIndex, ref _eppRevision);
    }

    /// <summary>
    /// Seven float outputs are filled in declared order after the two indices; the argument order
    /// must match GetSpdTimingsProc exactly.
    /// </summary>
    public void GetSpdTimings(int spdIndex, int profileIndex, ref float _frequency, ref float _tCL, ref float _tRCD, ref float _tRAS, ref float _tRP, ref float _tRC, ref float _nominalVDD)
    {
        IntPtr funcaddr = GetCommand(1232291687);
        GetSpdTimingsProc getspdtimings = (GetSpdTimingsProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetSpdTimingsProc));

        getspdtimings(Handle, spdIndex, profileIndex, ref _frequency, ref _tCL, ref _tRCD, ref _tRAS,
            ref _tRP, ref _tRC, ref _nominalVDD);
    }

    /// <summary>
    /// Like GetSpdEpp, the raw status is returned and the revision comes back through the ref
    /// parameter.
    /// </summary>
    public int GetSpdXmp(int spdIndex, ref int _xmp_revision)
    {
        IntPtr funcaddr = GetCommand(663168579);
        GetSpdXmpProc getspdxmp = (GetSpdXmpProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetSpdXmpProc));
        return getspdxmp(Handle, spdIndex, ref _xmp_revision);
    }

    /// <summary>
    /// Reflective call with two indices after Handle, unboxed as int.
    /// </summary>
    public int GetSpdProfileCheck(int spdIndex, int profileIndex)
    {
        return (int)SendCommand(typeof(GetSpdProfileCheckProc), 1081551113, spdIndex, profileIndex);
    }

    /// <summary>
    /// The third index selects an entry within the profile; results come back through the two float
    /// ref parameters.
    /// </summary>
    public void GetSpdProfileCl(int spdIndex, int profileIndex, int _cl_index, ref float _frequency, ref float _CL)
    {
        IntPtr funcaddr = GetCommand(427237465);
        GetSpdProfileClProc getspdprofilecl = (GetSpdProfileClProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetSpdProfileClProc));

        getspdprofilecl(Handle, spdIndex, profileIndex, _cl_index, ref _frequency, ref _CL);
    }

    /// <summary>
    /// Mixed outputs: max_freq is an int while the others are floats, matching
    /// GetSpdProfileTimingProc position by position.
    /// </summary>
    public void GetSpdProfileTiming(int spdIndex, int profileIndex, ref float _tRCD, ref float _tRAS, ref float _tRP,
        ref float _nominalVDD, ref int max_freq, ref float max_CL)
    {
        IntPtr funcaddr = GetCommand(1982306436);
        GetSpdProfileTimingProc getspdprofiletiming = (GetSpdProfileTimingProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetSpdProfileTimingProc));

        getspdprofiletiming(Handle, spdIndex, profileIndex, ref _tRCD, ref _tRAS, ref _tRP, ref _nominalVDD,
            ref max_freq, ref max_CL);
    }

    /// <summary>
    /// Returns the native status, with the location split across three ref values.
    /// </summary>
    public int GetSpdLocation(int spdIndex, ref int hostIndex, ref int channel, ref int address)
    {
        IntPtr funcaddr = GetCommand(2168939301);
        GetSpdLocationProc getspdlocation = (GetSpdLocationProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
            typeof(GetSpdLocationProc));
        return getspdlocation(Handle, spdIndex, ref hostIndex, ref channel, ref address);
    }

    /// <summary>
    /// Central lookup for almost every wrapper: a missing entry point becomes a SysInfoException
    /// carrying the code, so callers never receive a zero pointer. InitializeSensors,
    /// GetCacheCounts and GetCacheAssociativity repeat this check inline.
    /// </summary>
    private IntPtr GetCommand(uint commandCode)
    {
        IntPtr funcaddr = QueryInterface(commandCode);

        if (funcaddr == IntPtr.Zero)
            throw new SysInfoException(commandCode);

        return funcaddr;
    }

    public int GetIntValueK()
    {
        return (int)SendCommand(typeof(GetIntProcK), 556045461);
    }

    public int GetIntIndexN(int adapterIndex)
    {
        return (int)SendCommand(typeof(GetIntAdapterProc), 268793432, adapterIndex);
    }

    public string GetTextIndexJ(int adapterIndex)
    {
        return SendCommand_StringResult(typeof(GetTextAdapterProc), 2458931719u, adapterIndex);
    }

    public string GetTextIndexK(int adapterIndex)
    {
        return SendCommand_StringResult(typeof(GetTextAdapterProcB), 912266373, adapterIndex);
    }

    public int GetIntIndexO(int adapterIndex)
    {
        return (int)SendCommand(typeof(GetIntAdapterProcB), 1885422624, adapterIndex);
    }

    public int GetIntIndexP(int adapterIndex)
    {
        return (int)SendCommand(typeof(GetIntAdapterProcC), 942691698, adapterIndex);
    }

    /// <summary>
    /// The adapter index comes before perfLevel here, matching GetTextPerfProc.
    /// </summary>
    public string GetTextPairA(int adapterIndex, int perfLevel)
    {
        return SendCommand_StringResult(typeof(GetTextPerfProc), 1954546742, adapterIndex, perfLevel);
    }

    /// <summary>
    /// Here perfLevel comes first and adapterIndex second, matching GetFloatPerfProc; swapping them
    /// would silently query a different adapter or level.
    /// </summary>
    public float GetFloatTripleA(int perfLevel, int adapterIndex, int domain)
    {
        return (float)SendCommand(typeof(GetFloatPerfProc), 1477837652, perfLevel, adapterIndex, domain);
    }

    public float GetFloatTripleB(int perfLevel, int adapterIndex, int domain)
    {
        return (float)SendCommand(typeof(GetFloatPerfProcB), 2558760456u, perfLevel, adapterIndex, domain);
    }

    public float GetFloatIndexH(int adapterIndex)
    {
        return (float)SendCommand(typeof(GetFloatAdapterProcB), 352724994, adapterIndex);
    }

    /// <summary>
    /// Two indices after Handle, unboxed as float.
    /// </summary>
    public float GetFloatPairD(int adapterIndex, int domain)
    {
        return (float)SendCommand(typeof(GetFloatAdapterProc), 2304315700u, adapterIndex, domain);
    }

    public int GetIntIndexQ(int adapterIndex)
    {
        return (int)SendCommand(typeof(GetIntAdapterProcD), 1193894025, adapterIndex);
    }

    public int GetIntIndexR(int adapterIndex)
    {
        return (int)SendCommand(typeof(GetIntAdapterProcE), 2501321280u, adapterIndex);
    }

    /// <summary>
    /// The catch-all turns every failure, including a missing entry point from GetCommand, into
    /// false; true only when the native status is exactly 1, and type then holds the written value.
    /// </summary>
    public bool TryGetIntA(int adapterIndex, ref int type)
    {
        try
        {
            IntPtr funcaddr = GetCommand(1480814744);
            GetAdapterTypeProc getadaptertype = (GetAdapterTypeProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
                typeof(GetAdapterTypeProc));

            int condition = getadaptertype(Handle, adapterIndex, ref type);

            return (condition == 1);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Same pattern as TryGetIntA: false on any exception or on a status other than 1.
    /// </summary>
    public bool TryGetIntB(int adapterIndex, ref int size)
    {
        try
        {
            IntPtr funcaddr = GetCommand(628508208);
            GetAdapterSizeProc getadaptersize = (GetAdapterSizeProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
                typeof(GetAdapterSizeProc));

            int condition = getadaptersize(Handle, adapterIndex, ref size);

            return (condition == 1);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Same pattern again, reporting the bus width through the ref parameter.
    /// </summary>
    public bool TryGetIntC(int adapterIndex, ref int busWidth)
    {
        try
        {
            IntPtr funcaddr = GetCommand(1646617733);
            GetAdapterBusWidthProc getadapterbuswidth = (GetAdapterBusWidthProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
                typeof(GetAdapterBusWidthProc));

            int condition = getadapterbuswidth(Handle, adapterIndex, ref busWidth);

            return (condition == 1);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns null both when the command is missing or throws and when the native result is a null
    /// pointer, so callers cannot tell these cases apart.
    /// </summary>
    public string TryGetTextA()
    {
        try
        {
            return SendCommand_StringResult(typeof(GetTextProcM), 1077416834);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Calls the typed delegate directly with Handle, then copies the returned ANSI text; any
    /// exception along the way yields null.
    /// </summary>
    public string TryGetTextB()
    {
        try
        {
            IntPtr funcaddr = GetCommand(70477703);
            GetTextProcN gettext = (GetTextProcN)Marshal.GetDelegateForFunctionPointer(funcaddr,
                typeof(GetTextProcN));

            IntPtr intPtr = gettext(Handle);

            string str = Marshal.PtrToStringAnsi(intPtr);
            Marshal.FreeBSTR(intPtr);

            return str;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// True only on a native status of 1; both outputs come back through ref parameters.
    /// </summary>
    public bool TryGetPairA(int adapterIndex, ref int busType, ref int multiVpu)
    {
        try
        {
            IntPtr funcaddr = GetCommand(689520768);
            GetAdapterBusProc getadapterbus = (GetAdapterBusProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
                typeof(GetAdapterBusProc));

            int condition = getadapterbus(Handle, adapterIndex, ref busType, ref multiVpu);

            return (condition == 1);
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the native status as is, or ErrorResult if anything throws, so IsValidInt can be
    /// used on the result.
    /// </summary>
    public int GetAdapterIds(int adapterIndex, ref int vendorID, ref int deviceID, ref int revisionID,
        ref int subvendorID, ref int subModelID)
    {
        try
        {
            IntPtr funcaddr = GetCommand(1090652313);
            GetAdapterIdsProc getadapterids = (GetAdapterIdsProc)Marshal.GetDelegateForFunctionPointer(funcaddr,
                typeof(GetAdapterIdsProc));

            return getadapterids(Handle, adapterIndex, ref vendorID, ref deviceID, ref revisionID, ref subvendorID,
                ref subModelID);
        }
        catch
        {
            return ErrorResult;
        }
    }

    public int GetIntValueL()
    {
        return (int)SendCommand(typeof(GetIntProcJ), 1414558067);
    }

    /// <summary>
    /// Reflective calls with a single index, following the same unboxing rules as the processor
    /// getters.
    /// </summary>
    public string GetTextIndexL(int hwmIndex)
    {
        return SendCommand_StringResult(typeof(GetTextSensorProc), 678528595, hwmIndex);
    }

    public int GetIntIndexS(int hwmIndex)
    {
        return (int)SendCommand(typeof(GetIntSensorProc), 270092039, hwmIndex);
    }

    public int GetIntIndexT(int hwmIndex)
    {
        return (int)SendCommand(typeof(GetIntSensorProcB), 898012165, hwmIndex);
    }

    /// <summary>
    /// Two indices after Handle, unboxed as int.
    /// </summary>
    public int GetIntPairB(int hwmIndex, int sensorClass)
    {
        return (int)SendCommand(typeof(GetIntSensorClassProc), 1886667655, hwmIndex, sensorClass);
    }

    /// <summary>
    /// pStr starts at zero, and szBuf is replaced only when the native status is 1; on false szBuf
    /// keeps its old value.
    /// </summary>
    public bool TryGetSensor(int hwmIndex, int sensorIndex, int sensorClass, ref string szBuf, ref int rawValue, ref float value, ref float minValue, ref float maxValue)
    {
        try
        {
            IntPtr funcaddr = GetCommand(56980841);
            IntPtr pStr = IntPtr.Zero;

            GetSensorProc getsensor =
                (GetSensorProc)Marshal.GetDelegateForFunctionPointer
                (funcaddr, typeof(GetSensorProc));

            int condition = getsensor(Handle, hwmIndex, sensorIndex, sensorClass, ref pStr, ref rawValue,
                ref value, ref minValue, ref maxValue);

            if (condition == 1)
            {
                // Copies the name into a managed string before releasing the native buffer.
                szBuf = Marshal.PtrToStringAnsi(pStr);
                Marshal.FreeBSTR(pStr);
                return true;
            }
            else
            {
                return false;
            }
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Returns the native float directly, or ErrorValue on any exception; a native result of -1.0
    /// looks the same as that failure value.
    /// </summary>
    public float GetSensorValue(int sensorType, ref int hwmIndex, ref int sensorIndex)
    {
        try
        {
            IntPtr funcaddr = GetCommand(1419055688);
            GetSensorTypeProc getsensortype =
                (GetSensorTypeProc)Marshal.GetDelegateForFunctionPointer
                (funcaddr, typeof(GetSensorTypeProc));

            return getsensortype(Handle, sensorType, ref hwmIndex, ref sensorIndex);
        }
        catch
        {
            return ErrorValue;
        }
    }

    /// <summary>
    /// Void call through the reflective path; the null result is discarded.
    /// </summary>
    public void SetRefreshDelay(int hwmIndex, int refreshDelay)
    {
        SendCommand(typeof(SetSensorRefreshProc), 606405481, hwmIndex, refreshDelay);
    }

    /// <summary>
    /// Shared reflective path: builds the argument list, prepends Handle only when it is non-zero
    /// and invokes the delegate, returning its boxed result. Before LoadGpuHandle, a delegate that
    /// expects objptr receives one argument too few and the invoke fails on parameter count;
    /// exceptions thrown inside the invoked call arrive wrapped in TargetInvocationException.
    /// </summary>
    private object SendCommand(Type t, uint commandCode, params object[] parameters)
    {
        IntPtr funcaddr = GetCommand(commandCode);
        Delegate del = Marshal.GetDelegateForFunctionPointer(funcaddr, t);

        // Copying into a list lets Handle be inserted at position 0 while the caller's arguments
        // keep their order behind it.
        List<object> param = new List<object> (parameters);

        if(Handle != IntPtr.Zero)
            param.Insert(0, Handle);

        // The result is boxed: int, float or IntPtr depending on the delegate, and null for void
        // delegates.
        return del.Method.Invoke(del, param.ToArray());
    }

    /// <summary>
    /// The cast fixes the delegate type, so t must be GetVersionProc or the cast throws
    /// InvalidCastException; Handle is passed even when zero.
    /// </summary>
    private void SendCommand(Type t, uint commandCode, ref int param1_value)
    {
        IntPtr funcaddr = GetCommand(commandCode);
        GetVersionProc del = (GetVersionProc)Marshal.GetDelegateForFunctionPointer(funcaddr, t);

        del(Handle, ref param1_value);
    }

    /// <summary>
    /// Same fixed-type pattern: t must be GetSpdDateProc, and the status plus both ref values come
    /// straight from the native call.
    /// </summary>
    private int SendDateCommand(Type t, uint commandCode, int spdIndex, ref int year, ref int week)
    {
        IntPtr funcaddr = GetCommand(commandCode);
        GetSpdDateProc del = (GetSpdDateProc)Marshal.GetDelegateForFunctionPointer(funcaddr, t);

        return del(Handle, spdIndex, ref year, ref week);
    }

    /// <summary>
    /// Shared body for both GetSupportPair variants; t must be GetFlagPairProc for the cast to
    /// succeed.
    /// </summary>
    private int GetProcessorAllFeatures(Type t, uint commandCode, int procIndex, out bool supported, out bool enabled)
    {
        // Clearing the outputs first means they read false whenever the native status is
        // ErrorResult.
        supported = false;
        enabled = false;

        IntPtr funcaddr = GetCommand(commandCode);

        int tempSupported = 0;
        int tempEnabled = 0;

        GetFlagPairProc del = (GetFlagPairProc)Marshal.GetDelegateForFunctionPointer(funcaddr, t);

        int condition = del(Handle, procIndex, ref tempSupported, ref tempEnabled);

        // Any status other than ErrorResult, including 0, copies the flags; Convert.ToBoolean
        // treats every non-zero int as true, e.g. 2 gives true.
        if (condition != ErrorResult)
        {
            supported = Convert.ToBoolean(tempSupported);
            enabled = Convert.ToBoolean(tempEnabled);
        }

        return condition;
    }

    /// <summary>
    /// Wraps the reflective call for entry points that return a pointer to ANSI text, and takes
    /// ownership of that buffer.
    /// </summary>
    private string SendCommand_StringResult(Type t, uint commandCode, params object[] parameters)
    {
        IntPtr strPtr = IntPtr.Zero;
        try
        {
            // Unboxing to IntPtr requires the delegate to return IntPtr.
            strPtr = (IntPtr)SendCommand(t, commandCode, parameters);
            // A null native pointer maps to a null string; the finally block then has nothing to
            // free.
            if (strPtr == IntPtr.Zero)
                return null;

            return Marshal.PtrToStringAnsi(strPtr);
        }
        finally
        {
            // Runs after the copy, including when the copy throws, so the native buffer is
            // released on every path and callers only ever hold the managed string.
            if (strPtr != IntPtr.Zero)
                Marshal.FreeBSTR(strPtr);
        }
    }

    /// <summary>
    /// Examples: (1, 1) gives "File not found", (1, 5) gives "Win32 error 5", (2, 7) gives "Win32
    /// error 7", (4, any) gives "Invalid file", (8, any) gives "File not signed", and (3, 7) gives
    /// "Unknown error (error code:3,extended error code:7)".
    /// </summary>
    private static string DllErrorCodesToString(int error_code, int extended_error_code)
    {
        string result;
        switch (error_code)
        {
            case 1:
                // Only for error_code 1 does the extended code pick the message; for 4 and 8 it is
                // ignored.
                switch (extended_error_code)
                {
                    case 1:
                        result = "File not found";
                        break;
                    case 2:
                        result = "File not signed";
                        break;
                    default:
                        result = "Win32 error " + extended_error_code;
                        break;
                }
                break;
            case 2:
                result = "Win32 error " + extended_error_code;
                break;
            case 4:
                result = "Invalid file";
                break;
            case 8:
                result = "File not signed";
                break;
            default:
                result = String.Format("Unknown error (error code:{0},extended error code:{1})",
                    error_code, extended_error_code);
                break;
        }
        return result;
    }

    #region Delegates

    /// <summary>
    /// No UnmanagedFunctionPointer attribute is applied, so each delegate uses the platform's
    /// default calling convention and string marshaling. Every delegate except GetHandleProc takes
    /// the native object pointer first, and each signature must match its native entry point
    /// exactly.
    /// </summary>
    private delegate float GetFloatProc(IntPtr objptr);
    private delegate float GetFloatIndexProc(IntPtr objptr, int procIndex);
    private delegate int GetIntIndexProc(IntPtr objptr, int procIndex);
    private delegate int GetIntIndexProcB(IntPtr objptr, int procIndex);
    private delegate int GetIntIndexProcC(IntPtr objptr, int procIndex);
    /// <summary>
    /// Both cache delegates return void, so the wrappers that use them have no status to check.
    /// </summary>
    private delegate void GetCacheInfoProc(IntPtr objptr, int procIndex, int cacheLevel, int CACHE_TYPE, ref int nbCaches, ref int size);
    private delegate void GetCacheLineProc(IntPtr objptr, int procIndex, int cacheLevel, int CACHE_TYPE, ref int associativity, ref int linesize);
    private delegate int GetFlagPairProc(IntPtr objptr, int procIndex, ref int supported, ref int enabled);
    private delegate int GetFlagPairAltProc(IntPtr objptr, int procIndex, ref int supported, ref int enabled);
    private delegate int GetIntIndexProcD(IntPtr objptr, int procIndex);
    /// <summary>
    /// Takes no arguments, which matches the call in LoadGpuHandle made while Handle is still zero.
    /// </summary>
    private delegate IntPtr GetHandleProc();
    private delegate IntPtr GetTextProc0(IntPtr objptr);
    private delegate IntPtr GetTextProc1(IntPtr objptr);
    private delegate IntPtr GetTextProc2(IntPtr objptr);
    private delegate IntPtr GetTextProc3(IntPtr objptr);
    private delegate IntPtr GetTextProc4(IntPtr objptr);
    private delegate IntPtr GetTextProc5(IntPtr objptr);
    private delegate IntPtr GetTextProc6(IntPtr objptr);
    private delegate IntPtr GetTextProc7(IntPtr objptr);
    private delegate IntPtr GetTextProc8(IntPtr objptr);
    private delegate int GetIntProc9(IntPtr objptr);
    private delegate float GetFloatIndexProcB(IntPtr objptr, int procIndex);
    private delegate int GetIntProcA(IntPtr objptr);
    private delegate int GetIntProcB(IntPtr objptr);
    private delegate int GetIntProcC(IntPtr objptr);
    private delegate float GetFloatProcB(IntPtr objptr);
    private delegate float GetFloatProcC(IntPtr objptr);
    private delegate int GetIntProcD(IntPtr objptr);
    private delegate int GetIntProcE(IntPtr objptr);
    private delegate int GetIntProcF(IntPtr objptr);
    private delegate int GetIntProcG(IntPtr objptr);
    private delegate int GetIntProcH(IntPtr objptr);
    /// <summary>
    /// Takes two floats after objptr; the reflective call must be given boxed floats in this order.
    /// </summary>
    private delegate float GetFrequencyProc(IntPtr objptr, float fsb, float cpuClockMultiplier);
    private delegate void GetMemorySlotsProc(IntPtr objptr, ref int nbSlots, ref int nbUsedSlots, ref int slotMap, ref int maxModuleSize);
    private delegate IntPtr GetTextProcA(IntPtr objptr);
    private delegate IntPtr GetTextProcB(IntPtr objptr);
    private delegate IntPtr GetTextProcC(IntPtr objptr);
    private delegate IntPtr GetTextProcD(IntPtr objptr);
    private delegate IntPtr GetTextProcE(IntPtr objptr);
    private delegate IntPtr GetTextProcF(IntPtr objptr);
    private delegate void GetPcieLinkProc(IntPtr objptr, ref int busType, ref int linkWidth);
    private delegate IntPtr GetTextProcG(IntPtr objptr);
    private delegate IntPtr GetTextProcH(IntPtr objptr);
    private delegate IntPtr GetTextProcI(IntPtr objptr);
    private delegate IntPtr GetTextProcJ(IntPtr objptr);
    private delegate IntPtr GetTextProcK(IntPtr objptr);
    private delegate IntPtr GetTextProcL(IntPtr objptr);
    private delegate void LoadBoardProc(IntPtr objptr);
    private delegate IntPtr GetTextSensorProc(IntPtr objptr, int hwmIndex);
    private delegate int GetIntSensorProc(IntPtr objptr, int hwmIndex);
    private delegate int GetIntSensorProcB(IntPtr objptr, int hwmIndex);
    private delegate int GetIntSensorClassProc(IntPtr objptr, int hwmIndex, int sensorClass);
    /// <summary>
    /// The name comes back as a native pointer through the ref IntPtr; TryGetSensor copies and
    /// frees it only on a status of 1.
    /// </summary>
    private delegate int GetSensorProc(IntPtr objptr, int hwmIndex, int sensorIndex, int sensorClass, ref IntPtr _szNamePtr, ref int rawValue, ref float value, ref float minValue, ref float maxValue);
    private delegate float GetSensorTypeProc(IntPtr objptr, int sensorType, ref int hwmIndex, ref int sensorIndex);
    private delegate void SetSensorRefreshProc(IntPtr objptr, int hwmIndex, int refreshDelay);
    private delegate int GetIntProcK(IntPtr objptr);
    private delegate int GetIntAdapterProc(IntPtr objptr, int adapterIndex);
    private delegate IntPtr GetTextAdapterProc(IntPtr objptr, int adapterIndex);
    /// <summary>
    /// The last parameter is passed by ref so the native side can replace the buffer pointer that
    /// GetDeviceName reads back.
    /// </summary>
    private delegate int GetDeviceNameProc(IntPtr objptr, int deviceIndex, ref int size, ref IntPtr format);
    private delegate int GetIntProcI(IntPtr objptr);

    // SPD functions
    private delegate int GetIntSpdProc(IntPtr objptr, int spdIndex);
    private delegate int GetIntSpdProcB(IntPtr objptr, int spdIndex);
    private delegate IntPtr GetTextSpdProc(IntPtr objptr, int spdIndex);
    private delegate int GetIntSpdProcC(IntPtr objptr, int spdIndex);
    private delegate IntPtr GetTextSpdProcB(IntPtr objptr, int spdIndex);
    private delegate IntPtr GetTextSpdProcC(IntPtr objptr, int spdIndex);
    private delegate IntPtr GetTextSpdProcD(IntPtr objptr, int spdIndex);
    private delegate float GetFloatSpdProc(IntPtr objptr, int spdIndex);
    private delegate float GetFloatSpdProcB(IntPtr objptr, int spdIndex);
    private delegate float GetFloatSpdProcC(IntPtr objptr, int spdIndex);
    private delegate float GetFloatSpdProcD(IntPtr objptr, int spdIndex);
    /// <summary>
    /// Used through SendDateCommand, which casts to this exact type.
    /// </summary>
    private delegate int GetSpdDateProc(IntPtr objptr, int spdIndex, ref int year, ref int week);
    private delegate int GetIntSpdProcD(IntPtr objptr, int spdIndex);
    private delegate int GetIntSpdProcE(IntPtr objptr, int spdIndex);
    private delegate int GetIntSpdProcF(IntPtr objptr, int spdIndex);
    private delegate void GetSpdProfileProc(IntPtr objptr, int spdIndex, int profileIndex, ref float frequency, ref float tCL, ref float nominalVdd);
    private delegate int GetSpdEppProc(IntPtr objptr, int spdIndex, ref int eppRevision);
    private delegate void GetSpdTimingsProc(IntPtr objptr, int spdIndex, int profileIndex, ref float frequency, ref float tCL, ref float tRCD, ref float tRAS, ref float tRP, ref float tRC, ref float nominalVdd);
    private delegate int GetSpdXmpProc(IntPtr objptr, int spdIndex, ref int _xmp_revision);
    private delegate int GetSpdProfileCheckProc(IntPtr objptr, int spdIndex, int profileIndex);
    private delegate void GetSpdProfileClProc(IntPtr objptr, int spdIndex, int profileIndex, int _cl_index, ref float frequency, ref float _CL);
    private delegate void GetSpdProfileTimingProc(IntPtr objptr, int spdIndex, int profileIndex, ref float tRCD, ref float tRAS, ref float tRP, ref float nominalVdd, ref int max_freq, ref float max_CL);
    private delegate int GetSpdLocationProc(IntPtr objptr, int spdIndex, ref int hostIndex, ref int channel, ref int address);

    private delegate int GetIntProcJ(IntPtr objptr);
    /// <summary>
    /// The two strings are marshaled by the default rules for delegate string parameters, and both
    /// error codes come back by ref.
    /// </summary>
    private delegate int InitializeProc(IntPtr objptr, string dllPath, string dllFilename, int configFlag, ref int errorCode, ref int extendedErrorCode);
    private delegate IntPtr GetTextAdapterProcB(IntPtr objptr, int adapterIndex);
    private delegate int GetIntAdapterProcB(IntPtr objptr, int adapterIndex);
    private delegate int GetIntAdapterProcC(IntPtr objptr, int adapterIndex);
    private delegate IntPtr GetTextPerfProc(IntPtr objptr, int adapterIndex, int perfLevel);
    /// <summary>
    /// perfLevel comes before adapterIndex in both performance float delegates, unlike
    /// GetTextPerfProc.
    /// </summary>
    private delegate float GetFloatPerfProc(IntPtr objptr, int perfLevel, int adapterIndex, int domain);
    private delegate float GetFloatPerfProcB(IntPtr objptr, int perfLevel, int adapterIndex, int domain);
    private delegate float GetFloatAdapterProc(IntPtr objptr, int adapterIndex, int domain);
    private delegate int GetIntAdapterProcD(IntPtr objptr, int adapterIndex);
    private delegate int GetIntAdapterProcE(IntPtr objptr, int adapterIndex);
    private delegate int GetAdapterTypeProc(IntPtr objptr, int adapterIndex, ref int type);
    private delegate int GetAdapterSizeProc(IntPtr objptr, int adapterIndex, ref int size);
    private delegate int GetAdapterBusWidthProc(IntPtr objptr, int adapterIndex, ref int busWidth);
    private delegate IntPtr GetTextProcM(IntPtr objptr);
    private delegate IntPtr GetTextProcN(IntPtr objptr);
    private delegate int GetAdapterBusProc(IntPtr objptr, int adapterIndex, ref int busType, ref int multiVpu);
    private delegate float GetFloatAdapterProcB(IntPtr objptr, int adapterIndex);
    private delegate int GetAdapterIdsProc(IntPtr objptr, int adapterIndex, ref int vendorID, ref int deviceID, ref int revisionID, ref int subvendorID, ref int subModelID);
    private delegate void ReleaseProc(IntPtr objptr);
    private delegate void ResetProc(IntPtr objptr);
    /// <summary>
    /// The only delegate used by the typed SendCommand overload; the version comes back through the
    /// ref parameter.
    /// </summary>
    private delegate void GetVersionProc(IntPtr objptr, ref int version);
    private delegate int GetIntProcL(IntPtr objptr);
    private delegate int GetIntProcIndexA(IntPtr objptr, int procIndex);
    private delegate int GetIntProcIndexB(IntPtr objptr, int procIndex);
    private delegate int GetIntProcIndexC(IntPtr objptr, int procIndex);
    private delegate int GetIntProcIndexD(IntPtr objptr, int procIndex);
    private delegate int GetIntProcIndexE(IntPtr objptr, int procIndex);
    private delegate int GetIntProcIndexF(IntPtr objptr, int procIndex);
    private delegate int GetIntProcIndexG(IntPtr objptr, int procIndex);
    private delegate int GetIntCoreProc(IntPtr objptr, int procIndex, int coreIndex);
    private delegate int GetIntThreadProc(IntPtr objptr, int procIndex, int coreIndex, int thread_index);
    private delegate IntPtr GetTextProcIndexA(IntPtr objptr, int procIndex);
    private delegate IntPtr GetTextProcIndexB(IntPtr objptr, int procIndex);
    private delegate IntPtr GetTextProcIndexC(IntPtr objptr, int procIndex);
    private delegate IntPtr GetTextProcIndexD(IntPtr objptr, int procIndex);
    private delegate IntPtr GetTextProcIndexE(IntPtr objptr, int procIndex);
    private delegate float GetFloatProcIndexA(IntPtr objptr, int procIndex);
    private delegate int GetIsetProc(IntPtr objptr, int procIndex, int _iset);
    private delegate float GetFloatCoreProcA(IntPtr objptr, int procIndex, int coreIndex);
    private delegate float GetFloatCoreProcB(IntPtr objptr, int procIndex, int coreIndex);
    private delegate float GetFloatCoreProcC(IntPtr objptr, int procIndex, int coreIndex);

    #endregion
}
