/*
 * Collects error entries in the order they are added, creating the list on first Add, and returns
 * the newest entry on request.
 */
using System.Collections.Generic;

namespace TorviMex.sb.SDK.ExceptionSB
{
    internal class ReportSB
    {
        public List<ExceptionSB> ReportStatus;
        public bool Add(int code, string message) {
            if (ReportStatus == null) {
                ReportStatus = new List<ExceptionSB>();
            }

            this.ReportStatus.Add(new ExceptionSB(code, message));

            // Returns false even though the entry was added.
            return false;
        }

        public ExceptionSB LastReport() {
            // Returns null rather than throwing when nothing has been added yet.
            if (this.ReportStatus == null || this.ReportStatus.Count == 0) {
                return null;
            }

            return this.ReportStatus[this.ReportStatus.Count - 1];
        }
    }
}
