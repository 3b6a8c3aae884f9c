/*
 * Exception type that adds no members of its own to Exception.
 */
using System;

namespace Library
{
    public class NothingSelectedException : Exception
    { }
}
