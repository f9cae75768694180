/*
 * Declares an internal class with no state and a constructor that does nothing.
 */
namespace TorviMex.SBWindow.Browser
{
    class Keyboardds
    {
        public Keyboardds() {  }

    }
}
