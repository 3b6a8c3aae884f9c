/*
 * Event data wrapping an exception; the field has no public accessor.
 */
using System;

namespace Library
{
    public class Exception_Args : EventArgs
    {
        Exception es;
        public Exception_Args(Exception es)
        {
            this.es = es;
        }

    }
}
