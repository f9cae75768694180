/*
 * Pairs a numeric code with a message, and converts implicitly to a two-item list holding the code
 * first and the message second.
 */
using System;
using System.Collections.Generic;

namespace TorviMex.sb.SDK.ExceptionSB
{
    class ExceptionSB : ExceptionSBAbstract
    {
        public readonly double Version = 2.0;
    
        public int Codes { get; set; }
        public string Messages { get; set; }
    
        public ExceptionSB(int Code, string Message)
        {
            Codes = Code;
            Messages = Message;
        }

        public bool Add(byte code, string message)
        {
            return true;
        }
        /// <summary>
        /// A null instance becomes an empty list rather than throwing, so every conversion yields a
        /// list; for example code 5 with message "x" gives [5, "x"].
        /// </summary>
        public static implicit operator List<object>(ExceptionSB v)
        {
            return v == null ? new List<object>() : new List<object> { v.Codes, v.Messages };
        }
    }
}
