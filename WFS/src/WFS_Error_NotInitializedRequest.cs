/*
 * Thrown when a data request lacks its projection, area or type names.
 */
using System;

namespace WFS
{
    public class WFS_Error_NotInitializedRequest : ArgumentNullException
    {
    }
}
