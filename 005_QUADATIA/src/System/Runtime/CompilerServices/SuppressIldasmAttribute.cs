/*
 * Declares an empty, sealed attribute with no members or data.
 */
using System;

namespace System.Runtime.CompilerServices
{
    public sealed class SuppressIldasmAttribute : Attribute
    {
    }
}
