// Stand-in for the meeting client's start program g2mstart.exe that EvreRia starts to join a meeting.
// It only reports the arguments it was started with: on its output and as a line in g2mstart.log in the
// current folder. "--register" writes its own path where EvreRia looks for the client
// (HKCU\Software\Microsoft\IntelliPoint\AppSpecific\g2mstart.exe, value Path).
using System;
using System.IO;
using Microsoft.Win32;

static class G2mStart
{
    static void Main(string[] args)
    {
        if (args.Length == 1 && args[0] == "--register")
        {
            string path = typeof(G2mStart).Assembly.Location;
            Registry.SetValue(@"HKEY_CURRENT_USER\Software\Microsoft\IntelliPoint\AppSpecific\g2mstart.exe", "Path", path);
            Console.WriteLine("g2mstart registered: " + path);
            return;
        }
        string line = "g2mstart started with: " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\""));
        Console.WriteLine(line);
        File.AppendAllText("g2mstart.log", line + Environment.NewLine);
    }
}
