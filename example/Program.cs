using System;

/// <summary>The host's part: starts the scene "Loading", then runs the commands typed on standard input.</summary>
public static class Program
{
    public static void Main()
    {
        Host host = new Host();
        host.Start();
        string line;
        while ((line = Console.ReadLine()) != null) host.Run(line);
    }
}
