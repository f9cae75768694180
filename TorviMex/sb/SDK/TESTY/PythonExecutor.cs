/*
 * Execute returns an empty string for any input. The figure it prints is the milliseconds between
 * two consecutive clock reads.
 */
using System;

namespace TorviMex.sb.SDK.TESTY;

class PythonExecutor
{
    public string Execute(string sourceCode)
    {
        var time = DateTime.Now;
        Console.WriteLine("Estimated times to excute that operation: " + (DateTime.Now - time).TotalMilliseconds + "sec");
        return "";
    }

    public void RunPerformanceTests()
    {
    }
}
