// Stand-in for DRALAVOUpdater.exe, the maker's separate updater program, which is not part of
// this source. It only says what it is and exits; the update server stand-in serves this file.
using System;

static class Program
{
    static void Main()
    {
        Console.WriteLine("DRALAVOUpdater stand-in: no update is installed here.");
    }
}
