/*
 * Declares an empty sealed attribute with only a parameterless constructor.
 */
namespace System.Runtime.CompilerServices
{
	using System;

	public sealed class SuppressIldasmAttribute : Attribute 
	{
		public SuppressIldasmAttribute()
		{
		}
	}
}
