/*
 * Exception type the clipping library raises, carrying only a message.
 */
using System;

namespace ClipperLib
{
    class ClipperException : Exception
    {
        public ClipperException(string description) : base(description) { }
    }

} //namespace ClipperLib
