// Stand-in for the maker's updater AiChaUpdate.exe: it only says that it ran (on its console and in
// AiChaUpdate.log beside it), so that the program's update check can be seen to start it.
using System;
using System.IO;

class AiChaUpdate
{
    static void Main()
    {
        string line = "AiChaUpdate ran " + DateTime.Now.ToString("s");
        Console.WriteLine(line);
        // the program starts it by a path joined with a backslash, which Mono keeps in the file name
        string exe = typeof(AiChaUpdate).Assembly.Location.Replace('\\', '/');
        File.AppendAllText(Path.Combine(Path.GetDirectoryName(exe), "AiChaUpdate.log"), line + Environment.NewLine);
    }
}
