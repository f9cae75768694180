/*
 * Static Serilog wrapper around one shared ILogger that writes to the console at Debug level and
 * above. Instance methods and the S-prefixed static methods all forward to the same logger, so
 * both styles produce identical output.
 */
using Serilog;
using System;

namespace TorviMex.sb.SDK;

public class Log
{
    /// <summary>
    /// Starts out null, so every write throws NullReferenceException until IsDebug has run once.
    /// </summary>
    static ILogger Logger;
    /// <summary>
    /// Whatever value debug has, each call builds a fresh logger and replaces the previous one.
    /// </summary>
    public static void IsDebug(bool debug)
    {

        // {Level:u3} prints a three-letter upper-case level such as INF, WRN or ERR. {Message:lj}
        // renders strings without quotes and structured values as JSON.
        Logger = new LoggerConfiguration()
            .MinimumLevel.Debug()
            .WriteTo.Console(outputTemplate: "[{Level:u3}] {Message:lj}{NewLine}{Exception}")
            .CreateLogger();
    }

    public static ILogger GetLogger()
    {
        return Logger;
    }

    public static void SInformation(string message){

        Logger.Information(message);

    }

    public static void SInfo(string message)
    {
        Logger.Information(message);
    }


    public void Information(string message)
    {
        Logger.Information(message);
    }

    public void Info(string message)
    {
        Logger.Information(message);
    }

    /// <summary>
    /// Debug is the lowest level that passes the configured minimum.
    /// </summary>
    public static void Debug(string message)
    {
        Logger.Debug(message);
    }

    public static void SWarning(string message)
    {
        Logger.Warning(message);
    }

    public static void SWarn(string message)
    {
        Logger.Warning(message);
    }
    public void Warning(string message)
    {
        Logger.Warning(message);
    }

    public void Warn(string message)
    {
        Logger.Warning(message);
    }

    public static void SError(string message) {

        Logger.Error(message);

    }

    public void Error(string message)
    {
        Logger.Error(message);
    }
    public static void SFatal(string message)
    {

        Logger.Fatal(message);
    }

    public void Fatal(string message)
    {
        Logger.Fatal(message);
    }

    /// <summary>
    /// Verbose is below the Debug minimum, so these calls produce no output.
    /// </summary>
    public static void SVerbose(string message)
    {

        Logger.Verbose(message);
    }

    public void Verbose(string message)
    {
        Logger.Verbose(message);
    }

}
