/*
 * Keeps a public list of ExceptionSB reports; Add answers true and LastReport answers null
 * whatever the list holds.
 */
using System.Collections.Generic;

namespace TorviMex.sb.SDK.ExceptionSB
{
    class ReportSB
    {
        public List<ExceptionSB> ReportStatus;
        public bool Add(int code, string message)
        {
            return true;
        }

        public ExceptionSB LastReport()
        {
            return null;
        }
    }
}
