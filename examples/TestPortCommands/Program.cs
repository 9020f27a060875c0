using System;
using Valbeza.Nimbus.Core.TestPoints;
using Valbeza.Nimbus.Core.TestPort;

/// <summary>
/// Registers the test point commands, runs a few test port command lines (one malformed) and
/// prints the replies; then hits the test point that tpThrow armed.
/// </summary>
static class Program
{
    static void Main()
    {
        TestPortCommandProcessor.Initialize();

        string[] lines =
        {
            "tpList",
            "tpThrow DuringFileUpload",
            "tpDelay TransactionLock_Dispose 1 -keep -random:50",
            "tpThrow DuringFileUpload -bogus",
            "tpActive",
            "tpNotify all",
        };
        foreach (string line in lines)
        {
            Console.WriteLine("> " + line);
            TestPortCommandProcessor.ProcessCommandLine(line);
        }

        try
        {
            TestPoints.DuringFileUpload.Notify();
        }
        catch (TestPointForcedException ex)
        {
            Console.WriteLine("DuringFileUpload hit: " + ex.Message);
        }
    }
}
