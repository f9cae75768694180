/*
 * Show and Hide both have empty bodies, so calling them has no effect.
 */
using TorviMex.SBWindow;

namespace TorviMex.sb.SDK.TESTY;
class NotifyIcon
{
    public void Show()
    {
    }

    public void Hide()
    {
    }
}
