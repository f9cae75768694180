namespace TorviMex.sb.ATPI.Aplication
{
    internal class AplicationManager
    {
        public bool RunAplication(string path)
        {
            return false;
        }
        public string RunAplicationWithCommand(string path, string arguments)
        {
            return null;
        }
        public bool CheckAplicationIsRun(string name)
        {
            return false;
        }
        public int CheckAplicationIsAllRun(string name)
        {
            return 0;
        }

    }
}
