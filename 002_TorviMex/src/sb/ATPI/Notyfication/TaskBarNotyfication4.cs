namespace TorviMex.sb.ATPI.Notyfication
{
    internal class TaskBarNotyfication4
    {
        public void Dispose()
        {
        }
    }
}
