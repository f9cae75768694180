using System;

namespace TorviMex.sb.ATPI.TESTY
{
    /// <summary>
    /// Ways to end the process, used for testing crash handling.
    /// </summary>
    internal class Crash
    {
        public void Exeption() { }

        public string Test { get; set; }

        //Crash the application with an exception
        public void CrashApplicationWithException()
        {
            throw new Exception("Fatal error in the application.");
        }

        //Crash the application by a stackoverflow when recursion has no end

        public void CrashApplicationByStackOverflow()
        {
            // Stack overflow cannot be caught, so the process always terminates.
            CrashApplicationByStackOverflow();
        }

        //Intentionally corrupt the environment to crash the application

        public void CrashApplicationByEnvironmentFail()
        {
            // Terminates immediately without running finally blocks.
            Environment.FailFast("nameofapp", new Exception("Application terminated with error"));
        }
    }
}
