/*
 * Reads one profile path from the command line, loads the bridge's GPU handle and initializes its
 * sensors from that profile, then prints numbered processors, memory modules, display adapters and
 * hardware monitors. Exit code 2 means a wrong argument count, 1 means initialization threw
 * SysInfoException, and 0 means success.
 */
using System;
using System.IO;

// Prints the processors, memory modules, display adapters and hardware monitors of a machine profile.
public class Program
{
    public static int Main(string[] args)
    {
        if (args.Length != 1)
        {
            Console.WriteLine("usage: dotnet run --project example -- PROFILE");
            return 2;
        }

        // Resolving against the current directory first lets a bare file name still yield a
        // directory to pass separately from the file name.
        string profile = Path.GetFullPath(args[0]);
        SystemInfoBridge bridge = new SystemInfoBridge();
        bridge.LoadGpuHandle();
        try
        {
            bridge.InitializeSensors(Path.GetDirectoryName(profile), Path.GetFileName(profile), 0);
        }
        catch (SysInfoException e)
        {
            Console.WriteLine(e.Message);
            return 1;
        }

        // Each loop asks the bridge for its count again on every iteration.
        for (int i = 0; i < bridge.GetProcessorCount(); i++)
            Console.WriteLine("Processor {0}: {1} ({2})", i, bridge.GetTextIndexA(i),
                new GlyphInfo { Code = bridge.GetUintIndexA(i) }.TypeName);
        for (int i = 0; i < bridge.GetIntValueJ(); i++)
            Console.WriteLine("Memory module {0}: {1}", i, bridge.GetTextIndexF(i));
        for (int i = 0; i < bridge.GetIntValueK(); i++)
            Console.WriteLine("Display adapter {0}: {1}", i, bridge.GetTextIndexJ(i));
        for (int i = 0; i < bridge.GetIntValueL(); i++)
            Console.WriteLine("Hardware monitor {0}: {1}", i, bridge.GetTextIndexL(i));
        return 0;
    }
}
