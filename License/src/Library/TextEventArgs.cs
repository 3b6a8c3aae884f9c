/*
 * Event data carrying a read-only text message that is set at construction.
 */
using System;

namespace Library
{
    public class TextEventArgs : EventArgs
    {
        public String Message { get; }
        public TextEventArgs(String message)
        {
            Message = message;

        }
    }
}
