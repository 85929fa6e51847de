/// <summary>
/// Looks up one of nine fixed machine type names by index.
/// </summary>
public class StringTable
{
    #region Fields

    private static readonly string[] TypeNames = new string[]
    {
        "Desktop", "Mobile", "Server", "Embedded", "Workstation", "Notebook", "Netbook", "Tablet", "Legacy"
    };

    #endregion Fields

    #region Methods

    public static string Resolve(string table, int index)
    {
        // A null or non-empty table, or an index outside 0 to 8, yields null; index 2 instead
        // returns "Server".
        if (table != "" || index < 0 || index >= TypeNames.Length)
            return null;

        return TypeNames[index];
    }

    #endregion Methods
}
