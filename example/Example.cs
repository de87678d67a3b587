/*
 * Evaluates each command-line argument as code on one shared stack, pushes each result, then
 * copies the stack into an array and tears down both.
 */
using System;
using System.Runtime.InteropServices;
using Common;

internal static class Example
{
	private unsafe static void Main(string[] args)
	{
		CThingStack* stack = Module.CreateCThingStack(null);
		foreach (string arg in args)
		{
			IntPtr code = Marshal.StringToHGlobalAnsi(arg);
			CThing* thing = Module.EvaluateCode((sbyte*)code, null, stack, null, null);
			Module.PushThing(stack, thing);
			Module.ReleaseThing(thing);
			// Read before FreeHGlobal, which invalidates the buffer.
			Console.WriteLine(arg + ": " + Module.strlen((sbyte*)code) + " bytes");
			Marshal.FreeHGlobal(code);
		}
		CThingArray array;
		Module.FillWithStack(Module.ConstructThingArray(&array), stack);
		Module.ReleaseAll(&array);
		Module.DestroyThingArray(&array);
		Module.DestroyThingStack(stack);
	}
}
