namespace JALVERA.Common
{
    using System.Diagnostics;
    using System;
    /// <summary>
    /// Console wrapper for debug mode only.
    /// </summary>
    public class ConsoleD
    {
        /// <summary>
        /// Writes the specified data, followed by the current line terminator, to the standard output stream using the specified format information.
        /// </summary>
        /// <param name="format">A composite format string (see Remarks).</param>
        /// <param name="arg">An System.Object array containing zero or more objects to format and write using composite format.</param>
        [Conditional("DEBUG")]
        public static void WriteLine(string format, params object[] arg)
        {
            // Because of the Conditional attribute, calls to this method are removed entirely from
            // non-DEBUG builds, including the evaluation of their arguments.
            System.Console.WriteLine(format, arg);
        }

        /// <summary>
        /// Writes the specified message, followed by the current line terminator, to the standard output stream.
        /// </summary>
        /// <param name="message">The message to write.</param>
        [Conditional("DEBUG")]
        public static void WriteLine(string message)
        {
            // As with the formatted overload, release builds drop both the call and any work done
            // to build the message.
            System.Console.WriteLine(message);
        }
    }
}
