/// <summary>
/// Holds one record of plain settable values. Its numeric Code is not stored as text; instead,
/// TypeName looks up a readable form through TypeTable each time it is read.
/// </summary>
public class GlyphInfo
{
    #region Constructor

    /// <summary>
    /// Entries and Parts start as empty arrays, so a fresh instance can be iterated without null
    /// checks. Aliases and every string property stay null, and Code stays 0, until a caller sets
    /// them.
    /// </summary>
    public GlyphInfo()
    {
        Entries = new Layout[0];
        Parts = new Marker[0];
    }

    #endregion Constructor

    #region Properties

    public uint Code { get; set; }

    /// <summary>
    /// Computed on every read and never cached. ResolveName maps Code to a StringTable entry or
    /// null, and a non-null result is lowercased with invariant casing so it is the same under any
    /// culture. A new instance has Code 0, which equals TypeTable.NoneCode and is absent from the
    /// switch, so its TypeName is null.
    /// </summary>
    public string TypeName
    {
        get
        {
            string name = TypeTable.ResolveName(Code);
            return name == null ? null : name.ToLowerInvariant();
        }
    }

    public string Label { get; set; }

    public string Alias { get; set; }

    public string Tag { get; set; }

    public float Weight { get; set; }

    public string Owner { get; set; }

    public float Scale { get; set; }

    public string Note { get; set; }

    public int Level { get; set; }

    public int Slot { get; set; }

    public int Index { get; set; }

    public int Rank { get; set; }

    public int Count { get; set; }

    public string Caption { get; set; }

    public string[] Aliases { get; set; }

    public Marker[] Parts { get; set; }

    public float Speed { get; set; }

    public float Radius { get; set; }

    public int Group { get; set; }

    public Layout[] Entries { get; set; }

    public int Total { get; set; }

    public bool IsActive { get; set; }

    public bool IsVisible { get; set; }

    public bool IsLocked { get; set; }

    public bool IsEnabled { get; set; }

    public int Width { get; set; }

    public int Height { get; set; }

    public Phase Source { get; set; }

    #endregion Properties
}
