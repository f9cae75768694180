using TorviMex.SBWindow.Browser.Share.Interface;
using CefSharp;
using CefSharp.Wpf;

namespace TorviMex.SBWindow.Browser.Share {

    /// <summary>
    /// The CefCommandLineArgs class implements the ICefCommandLineArgs interface
    /// It is used for passing command line arguments to the CefSharp instance.
    /// </summary>
    class CefCommandLineArgs : ICefCommandLineArgs
    {
        /// <summary>
        /// initialize the CefSharp cofiguration
        /// </summary>
        /// <param name="settings"></param>
        public void Init(CefSettings settings)
        {
            // The same-origin policy stays on; only a local file page (a file opened by a second start) reads local files
            settings.CefCommandLineArgs.Remove("X-Frame-Options");
            settings.CefCommandLineArgs.Add("X-Frame-Options=ALLOW");
            settings.CefCommandLineArgs["X-Frame-Options"] = "ALLOW";
            settings.CefCommandLineArgs.Add("RENTETRO=ALLOW");
            settings.CefCommandLineArgs.Add("--enable-speech-input", "1");
            settings.CefCommandLineArgs.Add("--allow-file-access-from-files");
            settings.CefCommandLineArgs.Add("allow-file-access-from-files", "1");
            settings.CefCommandLineArgs.Add("remote-allow-origins", "*");
            settings.CefCommandLineArgs.Add("-off-screen-rendering-enabled");
            settings.CefCommandLineArgs.Add("off-screen-rendering-enabled");
            settings.CefCommandLineArgs.Add("allow-running-insecure-content", "1");
            settings.CefCommandLineArgs.Add("enable-speech-input", "1");
            settings.CefCommandLineArgs.Add("debug-plugin-loading", "1");
            settings.CefCommandLineArgs.Add("allow-outdated-plugins", "1");
            settings.CefCommandLineArgs.Add("always-authorize-plugins", "1");
            settings.CefCommandLineArgs.Add("enable-npapi", "1");
            settings.CefCommandLineArgs.Add("enable-system-flash", "0");

            // WebRTC
            settings.CefCommandLineArgs.Add("enable-ffmpeg", "1");
            settings.CefCommandLineArgs.Add("enable-webrtc", "1");
            settings.CefCommandLineArgs.Add("--enable-chrome-runtime", "1");
            settings.CefCommandLineArgs.Add("enable-chrome-runtime", "1");
            settings.CefCommandLineArgs.Add("--enable-chrome-remote-desktop", "1");
            settings.CefCommandLineArgs.Add("enable-chrome-remote-desktop", "1");
            settings.CefCommandLineArgs.Add("enable-chrome-audio-device", "1");
            settings.CefCommandLineArgs.Add("enable-chrome-geolocation", "1");
            settings.CefCommandLineArgs.Add("enable-chrome-media-stream", "1");
            settings.CefCommandLineArgs.Add("enable-chrome-plugins", "1");

            settings.CefCommandLineArgs.Add("no-sandbox", "1");
            settings.CefCommandLineArgs.Add("make-chrome-default", "1");
            settings.CefCommandLineArgs.Add("app-run-on-os-login-mode", "1");
            settings.CefCommandLineArgs.Add("app-run-on-os-login", "1");
            settings.CefCommandLineArgs.Add("enable-experimental-web-platform-features", "1");
            settings.CefCommandLineArgs.Add("touch-events=enabled", "1");
            settings.CefCommandLineArgs.Add("force-dark-mode", "1");
            settings.CefCommandLineArgs.Add("--audio-output-sample-rate", "1");
            settings.CefCommandLineArgs.Add("--force-video-overlays", "1");
            settings.CefCommandLineArgs.Add("--force-wave-audio", "1");
            settings.CefCommandLineArgs.Add("--unsafely-allow-protected-media-identifier-for-domain", "1");
            settings.CefCommandLineArgs.Add("disable-screencast", "1");

            settings.CefCommandLineArgs.Add("--no-restore-last-session", "1");
            settings.CefCommandLineArgs.Add("--no-default-browser", "1");
            settings.CefCommandLineArgs.Add("--no-first-run", "1");
            settings.CefCommandLineArgs.Add("--hide-crash-restore-bubble", "1");
            settings.CefCommandLineArgs.Add("no-startup-window");
            settings.CefCommandLineArgs.Add("--no-startup-window", "1");
            settings.CefCommandLineArgs.Add("no-service-autorun");
            settings.CefCommandLineArgs.Add("--no-service-autorun", "1");
            settings.CefCommandLineArgs.Add("--disable-session-crashed-bubble", "1");
            settings.CefCommandLineArgs.Add("--disable-restore-session-state", "1");
            settings.CefCommandLineArgs.Add("disable-session-crashed-bubble", "1");
            settings.CefCommandLineArgs.Add("disable-restore-session-state", "1");
            settings.CefCommandLineArgs.Add("noerrdialogs", "1");
            settings.CefCommandLineArgs.Add("--disable-infobars", "1");
            settings.CefCommandLineArgs.Add("disable-infobars", "1");

            settings.CefCommandLineArgs.Add("PersistUserPreferences", "1");
            settings.CefCommandLineArgs.Add("--restore-last-session", "1");
            settings.CefCommandLineArgs.Add("restore-last-session", "1");
            settings.CefCommandLineArgs.Add("silent-launch", "1");
            settings.CefCommandLineArgs.Add("--silent-launch", "1");
            settings.CefCommandLineArgs.Add("--process-per-site", "1");
            settings.CefCommandLineArgs.Add("use-wayland-explicit-grab", "1");
            settings.CefCommandLineArgs.Add("arc-data-cleanup-on-start", "1");

            settings.CefCommandLineArgs.Add("cast-app-background-color", "red");
            settings.CefCommandLineArgs.Add("create-browser-on-startup-for-tests", "1");
            settings.CefCommandLineArgs.Add("--enable-ui-devtools", "1");
            settings.CefCommandLineArgs.Add("--first-exec-after-boot", "1");
            settings.CefCommandLineArgs.Add("--force-first-run ", "1");
            settings.CefCommandLineArgs.Add("--force-whats-new", "0");
            settings.CefCommandLineArgs.Add("force-webrtc-ip-handling-policy", "default_public_and_private_interfaces");
            settings.CefCommandLineArgs.Add("allow-insecure-localhost", "1");
        }
    }
}
