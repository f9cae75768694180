// Stand-in for the CefSharp library (the embedded Chromium browser, a renderer that is not rebuilt
// here), for building and running the project's logic. Only what the project's code calls is here.
// This file: namespace CefSharp.Enums.

namespace CefSharp.Enums
{
    /// <summary>Which browser style the engine runs (set through CefSharpSettings.RuntimeStyle).</summary>
    public enum CefRuntimeStyle
    {
        Default,
        Chrome,
    }
}
