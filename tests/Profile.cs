/*
 * Gives each test its own profile file: the constructor makes a random folder under the temp path
 * and writes lines into it, Write can replace them later, and Open returns a bridge initialized
 * from that file.
 */
using System.IO;

// A machine profile for the cpuidsdk stand-in, in a temporary folder of its own.
public class Profile
{
    public const string FileName = "machine.txt";

    /// <summary>
    /// A new random name for each instance keeps one Profile from reading another's file.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public Profile(params string[] lines)
    {
        Directory.CreateDirectory(Folder);
        Write(lines);
    }

    public void Write(params string[] lines)
    {
        // Overwrites the whole file, which is how StartUp puts in new contents.
        File.WriteAllLines(Path.Combine(Folder, FileName), lines);
    }

    public SystemInfoBridge Open()
    {
        SystemInfoBridge bridge = new SystemInfoBridge();
        // LoadGpuHandle runs before InitializeSensors, the same order StartUp uses for its failing
        // case.
        bridge.LoadGpuHandle();
        bridge.InitializeSensors(Folder, FileName, 0);
        return bridge;
    }

    public static SystemInfoBridge Open(params string[] lines)
    {
        return new Profile(lines).Open();
    }
}
