// Replacement of the outside Ralnono PC/SC library (not served by any registry): only the
// members that FormMain calls.
using System;
using System.Text.RegularExpressions;

namespace Ralnono
{
    /// <summary>
    /// Raised for a PC/SC failure: an unknown reader, or a command sent while not connected.
    /// </summary>
    public class PcscException : Exception
    {
        public PcscException(string message) : base(message)
        {
        }
    }

    public static class Helper
    {
        public static string removeWhiteSpaces(string str)
        {
            return Regex.Replace(str, @"\s", "");
        }
    }

    /// <summary>
    /// Carries one command or reply as raw bytes.
    /// </summary>
    public class TransmitApduEventArg : EventArgs
    {
        public byte[] data;

        public TransmitApduEventArg(byte[] data)
        {
            this.data = data;
        }
    }

    public delegate void TransmitApduDelegate(object sender, TransmitApduEventArg e);
}
