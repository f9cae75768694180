/*
 * Error entry with an integer code and a message, stored in the inherited Code and Message members
 * through the Codes and Messages wrappers.
 */
using System;
using static TorviMex.sb.InternalAPEX.V2.EJScript.Global.Global;

namespace TorviMex.sb.SDK.ExceptionSB
{
    internal class ExceptionSB : ExceptionSBAbstract
    {
        public readonly double Version = 1.0;

        public int Codes
        {
            get { return this.Code; }
            set { this.Code = value; }
        }

        public string Messages
        {
            get
            {
                return Message.ToString();
            }

            set
            {
                Message = value;
            }
        }

        public ExceptionSB(int Code,string Message) {
            this.Codes = Code;
            this.Messages = Message;
        }

        /// <summary>
        /// Add touches no state and returns true for any code and message.
        /// </summary>
        public bool Add(byte code, string message) {
            try {
                return true;
            } catch(Exception e) {
                return false;
            }
        }
    }
}
