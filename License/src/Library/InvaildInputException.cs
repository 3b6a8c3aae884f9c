/*
 * Exception type that adds no members of its own to Exception.
 */
using System;
using System.Windows.Forms;

namespace Library
{
    public class InvaildInputException : Exception
    { }
}
