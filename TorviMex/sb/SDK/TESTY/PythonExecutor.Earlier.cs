using Microsoft.Win32;
using Jering.Javascript.NodeJS;

namespace TorviMex.sb.SDK.TESTY
{
    class PythonExecutor
    {
        public string Execute(string sourceCode)
        {

            return "";
        }
        /// <summary>
        /// Wykonuje test wydajności testów napisanych w Pythonie.
        /// </summary>
        public void RunPerformanceTests()
        {

        }
    }
}
