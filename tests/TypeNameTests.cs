/*
 * Checks that each GlyphInfo's TypeName turns its TypeTable code into a lowercase type name, and
 * that NoneCode gives null.
 */
using Xunit;

public class TypeNameTests
{
    [Fact]
    public void RecordsNameTheirProcessorTypes()
    {
        GameData data = new GameData();
        // There are ten records, one for each expected name and in the same order, with NoneCode
        // last.
        data.Records = new GlyphInfo[]
        {
            new GlyphInfo { Code = TypeTable.Code034 },
            new GlyphInfo { Code = TypeTable.Code005 },
            new GlyphInfo { Code = TypeTable.Code105 },
            new GlyphInfo { Code = TypeTable.Code141 },
            new GlyphInfo { Code = TypeTable.Code132 },
            new GlyphInfo { Code = TypeTable.Code123 },
            new GlyphInfo { Code = TypeTable.Code140 },
            new GlyphInfo { Code = TypeTable.Code130 },
            new GlyphInfo { Code = TypeTable.Code128 },
            new GlyphInfo { Code = TypeTable.NoneCode }
        };

        // Names are collected by position, so record i has to line up with expected entry i.
        string[] names = new string[data.Records.Length];
        for (int i = 0; i < names.Length; i++)
            names[i] = data.Records[i].TypeName;

        // The last expected entry is null, not an empty string, to match NoneCode.
        Assert.Equal(new string[]
        {
            "desktop", "mobile", "server", "embedded", "workstation",
            "notebook", "netbook", "tablet", "legacy", null
        }, names);
    }
}
