/*
 * Empty structs serve as pointer-only native handle types; StructLayout sizes let CThingArray and
 * ExecutionReturn be declared as locals.
 */
using System.Runtime.InteropServices;

namespace Common
{
	internal struct CThing
	{
	}

	internal struct CThingStack
	{
	}

	internal struct CScope
	{
	}

	internal struct IMemory
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	internal struct CThingArray
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct ExecutionReturn
	{
	}
}
