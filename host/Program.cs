// The start: the engine's part (DESIGN.md 'The start and the host'). Not joined yet: see README.
using System;

public static class Program
{
    public static int Main(string[] args)
    {
        Console.Error.WriteLine("host: the start is not joined yet (see README, issue 8).");
        return 0;
    }
}
