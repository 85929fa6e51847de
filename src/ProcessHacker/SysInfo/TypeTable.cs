/// <summary>
/// Maps numeric codes to text. The public uint constants give names to the codes, and ResolveName
/// sorts them into nine buckets numbered 0 through 8, fetching each bucket's text from
/// StringTable.Resolve by that number; any other value yields null. GlyphInfo.TypeName passes its
/// Code here and lowercases the answer, so a code's bucket decides the text it shows. To add a
/// code, declare a constant whose value no existing case uses and list it under exactly one bucket;
/// a code left out of the switch resolves to null.
/// </summary>
public class TypeTable
{
    #region Fields

    /// <summary>
    /// Not listed in the switch, so ResolveName(NoneCode) falls to default and returns null; this
    /// is also the value a new GlyphInfo's Code starts at.
    /// </summary>
    public const uint NoneCode = 0u;
    /// <summary>
    /// These are const fields, so C# copies their values into any calling code at compile time;
    /// changing a value here needs dependent code rebuilt before it sees the change.
    /// </summary>
    public const uint Code002 = 16777216u;
    public const uint Code003 = 33554432u;
    public const uint Code004 = 67108864u;
    public const uint Code005 = 134217728u;
    public const uint Code006 = 268435456u;
    /// <summary>
    /// Absent from the switch, so this code resolves to null even though it is declared.
    /// </summary>
    public const uint Code007 = 536870912u;
    public const uint Code008 = 16777472u;
    public const uint Code009 = 16777728u;
    public const uint Code010 = 16778240u;
    public const uint Code011 = 16779264u;
    public const uint Code012 = 16781312u;
    public const uint Code013 = 16785408u;
    public const uint Code014 = 16793600u;
    public const uint Code015 = 16809984u;
    /// <summary>
    /// Absent from the switch, so ResolveName returns null for it.
    /// </summary>
    public const uint Code016 = 16842752u;
    public const uint Code017 = 16908288u;
    public const uint Code018 = 16908544u;
    public const uint Code019 = 16908800u;
    public const uint Code020 = 17825792u;
    public const uint Code021 = 17826048u;
    public const uint Code022 = 16778241u;
    public const uint Code023 = 16778242u;
    public const uint Code024 = 16779265u;
    public const uint Code025 = 16779266u;
    public const uint Code026 = 16779267u;
    public const uint Code027 = 16779268u;
    public const uint Code028 = 16779269u;
    public const uint Code029 = 16779270u;
    public const uint Code030 = 16779271u;
    public const uint Code031 = 16779272u;
    public const uint Code032 = 16779273u;
    public const uint Code033 = 16779274u;
    public const uint Code034 = 16781313u;
    public const uint Code035 = 16781314u;
    public const uint Code036 = 16781315u;
    public const uint Code037 = 16781316u;
    public const uint Code038 = 16781317u;
    public const uint Code039 = 16781318u;
    public const uint Code040 = 16781319u;
    public const uint Code041 = 16781320u;
    public const uint Code042 = 16781321u;
    public const uint Code043 = 16785409u;
    public const uint Code044 = 16785410u;
    public const uint Code045 = 16793601u;
    public const uint Code046 = 16793602u;
    public const uint Code047 = 16793603u;
    public const uint Code048 = 16793604u;
    public const uint Code049 = 16809985u;
    public const uint Code050 = 16809986u;
    public const uint Code051 = 16809987u;
    public const uint Code052 = 16809988u;
    public const uint Code053 = 16809989u;
    public const uint Code054 = 16809990u;
    public const uint Code055 = 16809991u;
    public const uint Code056 = 16809992u;
    public const uint Code057 = 16842753u;
    public const uint Code058 = 16908289u;
    public const uint Code059 = 16908290u;
    public const uint Code060 = 16908291u;
    public const uint Code061 = 16908292u;
    public const uint Code062 = 16908293u;
    /// <summary>
    /// Absent from the switch; ResolveName returns null for this value, unlike its neighbours in
    /// the same numeric run.
    /// </summary>
    public const uint Code063 = 16908294u;
    public const uint Code064 = 16908295u;
    public const uint Code065 = 16908296u;
    public const uint Code066 = 16908545u;
    public const uint Code067 = 16908546u;
    public const uint Code068 = 16908547u;
    public const uint Code069 = 16908548u;
    public const uint Code070 = 16908549u;
    public const uint Code071 = 16908551u;
    public const uint Code072 = 16908552u;
    public const uint Code073 = 33554688u;
    public const uint Code074 = 33554944u;
    public const uint Code075 = 33555456u;
    public const uint Code076 = 33556480u;
    public const uint Code077 = 33558528u;
    public const uint Code078 = 33562624u;
    public const uint Code079 = 33570816u;
    /// <summary>
    /// Holds the same value as Code083, so both names resolve through this constant's case in
    /// bucket 3.
    /// </summary>
    public const uint Code080 = 33816576u;
    public const uint Code081 = 33619968u;
    public const uint Code082 = 33685504u;
    /// <summary>
    /// Shares its value with Code080, and C# rejects two case labels with equal constant values. It
    /// therefore cannot get a case of its own, and ResolveName(Code083) returns bucket 3 through
    /// Code080's label.
    /// </summary>
    public const uint Code083 = 33816576u;
    public const uint Code084 = 33555457u;
    public const uint Code085 = 33555458u;
    public const uint Code086 = 33556481u;
    public const uint Code087 = 33556482u;
    public const uint Code088 = 33556483u;
    public const uint Code089 = 33558529u;
    public const uint Code090 = 33558530u;
    public const uint Code091 = 33558531u;
    public const uint Code092 = 33558532u;
    public const uint Code093 = 33558533u;
    public const uint Code094 = 33558534u;
    public const uint Code095 = 33562625u;
    public const uint Code096 = 33562626u;
    public const uint Code097 = 33562627u;
    public const uint Code098 = 33562628u;
    public const uint Code099 = 33562629u;
    public const uint Code100 = 33562630u;
    public const uint Code101 = 33562631u;
    public const uint Code102 = 33562632u;
    public const uint Code103 = 33562633u;
    public const uint Code104 = 33562634u;
    public const uint Code105 = 33570817u;
    public const uint Code106 = 33570818u;
    public const uint Code107 = 33570819u;
    public const uint Code108 = 33570820u;
    public const uint Code109 = 33570821u;
    public const uint Code110 = 33570822u;
    public const uint Code111 = 33570823u;
    public const uint Code112 = 33570824u;
    /// <summary>
    /// Values in this run are not in name order (Code113 is the largest). Neither the switch nor
    /// any lookup here depends on declaration order, since cases match by value.
    /// </summary>
    public const uint Code113 = 33570833u;
    public const uint Code114 = 33570827u;
    public const uint Code115 = 33570829u;
    public const uint Code116 = 33570828u;
    public const uint Code117 = 33570825u;
    public const uint Code118 = 33570826u;
    public const uint Code119 = 33570830u;
    public const uint Code120 = 33570831u;
    public const uint Code121 = 33570832u;
    public const uint Code122 = 33685505u;
    public const uint Code123 = 33685506u;
    public const uint Code124 = 33685507u;
    public const uint Code125 = 33685508u;
    public const uint Code126 = 33685509u;
    public const uint Code127 = 33685510u;
    public const uint Code128 = 33685511u;
    public const uint Code129 = 134219776u;
    public const uint Code130 = 134221824u;
    public const uint Code131 = 134225920u;
    public const uint Code132 = 134219777u;
    public const uint Code133 = 134221825u;
    public const uint Code134 = 134221826u;
    public const uint Code135 = 134221827u;
    public const uint Code136 = 134221828u;
    public const uint Code137 = 134225921u;
    public const uint Code138 = 134225922u;
    public const uint Code139 = 134225923u;
    public const uint Code140 = 134225924u;
    /// <summary>
    /// Listed in bucket 3 of the switch, so it resolves to text even though it sits apart from the
    /// other codes in that bucket.
    /// </summary>
    public const uint Code141 = 67108866u;
    /// <summary>
    /// Neither this code nor Code143 appears in the switch, so both resolve to null.
    /// </summary>
    public const uint Code142 = 268435457u;
    public const uint Code143 = 268435458u;

    #endregion Fields

    #region Methods

    /// <summary>
    /// Takes any uint, not only the declared constants, and never throws on its own. A value
    /// matched by a case returns StringTable.Resolve with an empty first argument and that case's
    /// bucket number; every unmatched value returns null.
    /// </summary>
    public static string ResolveName(uint code)
    {
        // Compiled as a constant switch, so matching is by value and the order of cases has no
        // effect on the result. The compiler rejects a value listed twice, which keeps each code
        // in one bucket only.
        switch (code)
        {
            case Code034:
            case Code041:
            case Code068:
            case Code087:
            case Code090:
            case Code095:
            case Code096:
            case Code108:
            case Code109:
            case Code120:
            case Code121:
            case Code135:
            case Code138:
                // Bucket 0. For example, ResolveName(Code034) returns whatever StringTable.Resolve
                // gives for index 0, and TypeName then lowercases it.
                return StringTable.Resolve("", 0);
            case Code005:
            case Code006:
            case Code028:
            case Code033:
            case Code040:
            case Code051:
            case Code060:
            case Code069:
            case Code088:
            case Code114:
                // Bucket 1. For example, a GlyphInfo whose Code is Code005 ends here, so its
                // TypeName is the lowercased StringTable entry for index 1.
                return StringTable.Resolve("", 1);
            case Code029:
            case Code031:
            case Code053:
            case Code062:
            case Code070:
            case Code105:
            case Code136:
                // Bucket 2 serves this group of codes.
                return StringTable.Resolve("", 2);
            case Code003:
            case Code004:
            case Code043:
            case Code056:
            case Code073:
            case Code074:
            case Code075:
            case Code076:
            case Code077:
            case Code078:
            case Code079:
            case Code080:
            case Code081:
            case Code082:
            case Code084:
            case Code085:
            case Code093:
            case Code100:
            case Code106:
            case Code124:
            case Code125:
            case Code126:
            case Code127:
            case Code141:
                // Bucket 3 holds the largest group. It also covers Code083 through its shared
                // value with Code080, and Code141, whose value sits apart from the rest.
                return StringTable.Resolve("", 3);
            case Code037:
            case Code044:
            case Code046:
            case Code047:
            case Code050:
            case Code054:
            case Code061:
            case Code064:
            case Code067:
            case Code071:
            case Code115:
            case Code116:
            case Code129:
            case Code132:
                // Bucket 4 serves this group of codes.
                return StringTable.Resolve("", 4);
            case Code030:
            case Code035:
            case Code036:
            case Code086:
            case Code098:
            case Code099:
            case Code118:
            case Code123:
                // Bucket 5 serves this group of codes.
                return StringTable.Resolve("", 5);
            case Code025:
            case Code026:
            case Code057:
            case Code066:
            case Code097:
            case Code110:
            case Code131:
            case Code134:
            case Code137:
            case Code139:
            case Code140:
                // Bucket 6 serves this group of codes.
                return StringTable.Resolve("", 6);
            case Code020:
            case Code021:
            case Code027:
            case Code032:
            case Code038:
            case Code039:
            case Code048:
            case Code049:
            case Code052:
            case Code055:
            case Code065:
            case Code072:
            case Code103:
            case Code104:
            case Code122:
            case Code130:
            case Code133:
                // Bucket 7 serves this group of codes.
                return StringTable.Resolve("", 7);
            case Code002:
            case Code008:
            case Code009:
            case Code010:
            case Code011:
            case Code012:
            case Code013:
            case Code014:
            case Code015:
            case Code017:
            case Code018:
            case Code019:
            case Code022:
            case Code023:
            case Code024:
            case Code042:
            case Code045:
            case Code058:
            case Code059:
            case Code089:
            case Code091:
            case Code092:
            case Code094:
            case Code101:
            case Code102:
            case Code107:
            case Code111:
            case Code112:
            case Code113:
            case Code117:
            case Code119:
            case Code128:
                // Bucket 8 serves the codes listed just above, which include Code002 and the run
                // from Code008 to Code015.
                return StringTable.Resolve("", 8);
            // Reached for NoneCode, Code007, Code016, Code063, Code142, Code143 and any undeclared
            // value. Returning null lets GlyphInfo.TypeName pass null through without calling
            // ToLowerInvariant.
            default:
                return null;
        }
    }

    #endregion Methods
}
