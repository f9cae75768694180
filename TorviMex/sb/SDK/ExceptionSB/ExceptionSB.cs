/*
 * Error record holding a numeric code and a message, plus ReportSB, which collects such records in
 * order and hands back the newest one.
 */
using System;
using System.Collections.Generic;

namespace TorviMex.sb.SDK.ExceptionSB;
class ExceptionSB: ExceptionSBAbstract
{
    public readonly double Version = 1.1;
    public int Codes { get; set; }
    public string Messages { get; set; }

    public ExceptionSB(int Code, string Message)
    {
        Codes = Code;
        Messages = Message;
    }

    /// <summary>
    /// Stores nothing and returns true.
    /// </summary>
    public bool Add(byte code, string message) { return true; }

    /// <summary>
    /// Converts to a three-item list of version, message and code text. For example, code 404 with
    /// "Missing" gives [1.1, "Missing", "404"].
    /// </summary>
    public static implicit operator List<object>(ExceptionSB v)
    {
        return new() { v.Version, v.Messages, v.Codes.ToString() };
    }
}

class ReportSB
{
    public List<ExceptionSB> ReportStatus = new List<ExceptionSB>();

    public bool Add(int code, string message)
    {
        ReportStatus.Add(new(code, message));
        return true;
    }

    public ExceptionSB LastReport()
    {
        // Throws ArgumentOutOfRangeException when no report has been added yet.
        return ReportStatus[ReportStatus.Count - 1];
    }
}
