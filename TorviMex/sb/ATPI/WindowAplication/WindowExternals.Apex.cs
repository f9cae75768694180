/*
 * Instance wrappers over WindowExternal. The monitor methods act on the Win of a newly created
 * ApexSB object. GetAllScreen wraps all screens with Success true, and SaveData stores the string
 * as ProfileConfig on a new ApexSB.
 */
using TorviMex.sb.ATPI.WindowAplication.Abstract;

namespace TorviMex.sb.ATPI.WindowAplication
{
    internal class WindowExternals : MultiplyResponseScreen
    {
        public MultiplyResponseScreen GetAllScreen()
        {
            // A new holder is returned, so this object's own inherited Success and Result stay
            // unchanged.
            return new MultiplyResponseScreen()
            {
                Result = WindowExternal.GetAllScreen(),
                Success = true
            };
        }

        public void MaximizeToFirstMonitor()
        {
            WindowExternal.MaximizeToFirstMonitor(new global::ApexSB.ApexSB().Win);
        }

        public void MaximizeToSecondMonitor()
        {
            WindowExternal.MaximizeToSecondMonitor(new global::ApexSB.ApexSB().Win);
        }

        public void ShowOnMonitor(int screen)
        {
            WindowExternal.ShowOnMonitor(screen, new global::ApexSB.ApexSB().Win);
        }

        public void GetActiveScreen()
        {
        }

        public bool SaveData(string data) {
            new global::ApexSB.ApexSB().ProfileConfig = data;
            // Returns true without reading the stored value back.
            return true;
        }

        public WindowExternals() : base() { }
    }
}
