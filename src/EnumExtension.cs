/*
 * Bit test for enums: returns true when every bit set in flag is also set in self, and throws when
 * the two enum types differ.
 */
using System;
using UnityEngine;

public static class EnumExtension
{
	public static bool HasFlag( this Enum self, Enum flag )
	{
		if ( self.GetType() != flag.GetType() )
		{
			throw new System.ArgumentException( "flag の型が、現在のインスタンスの型と異なっています。" );
		}

		ulong num1 = Convert.ToUInt64( self );
		ulong num2 = Convert.ToUInt64( flag );
		// Example: self 0b0101 and flag 0b0100 give 0b0100, which equals flag, so true; a zero
		// flag always gives true.
		return (num1 & num2) == num2;
	}
}
