/*
 * Declares a native interface to the library loaded as "Common" and adds two managed helpers.
 * Callers create a stack from an IMemory, pass text as a byte string with a scope and stacks to
 * EvaluateCode, and copy a stack into an array with FillWithStack. Destroy and release calls then
 * free those native objects.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Common;

internal class Module
{
	/// <summary>
	/// Counts 16-bit units up to the first zero unit, so str must end with a zero unit.
	/// </summary>
	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint wcslen(ushort* str);

	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyThingArray(CThingArray* array);

	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ReleaseAll(CThingArray* array);

	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void DestroyThingStack(CThingStack* stack);

	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void PushThing(CThingStack* stack, CThing* thing);

	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void ReleaseThing(CThing* thing);

	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void SetThingSource(CThing* p0, uint p1, uint p2, sbyte* p3);

	/// <summary>
	/// str must be zero-terminated, because counting stops only at the first zero byte.
	/// </summary>
	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern uint strlen(sbyte* str);

	/// <summary>
	/// Takes the code as a zero-terminated byte string, as strlen also expects, and returns a
	/// native CThing pointer.
	/// </summary>
	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CThing* EvaluateCode(sbyte* p0, CScope* p1, CThingStack* p2, CThingStack* p3, CThing* p4);

	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern void FillWithStack(CThingArray* array, CThingStack* stack);

	/// <summary>
	/// Constructor-style call: it receives the storage for the array and returns a CThingArray
	/// pointer.
	/// </summary>
	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SpecialName]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CThingArray* ConstructThingArray(CThingArray* array);

	[DllImport("Common")]
	[MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
	[SuppressUnmanagedCodeSecurity]
	public unsafe static extern CThingStack* CreateCThingStack(IMemory* memory);

	/// <summary>
	/// Zeroes two 4-byte ints at offsets 0 and 4, so result must point to at least 8 writable
	/// bytes. The same pointer comes back so the call can be used inline.
	/// </summary>
	[SpecialName]
	public unsafe static ExecutionReturn* ConstructExecutionReturn(ExecutionReturn* result)
	{
		*(int*)result = 0;
		*(int*)((byte*)result + 4) = 0;
		return result;
	}

	/// <summary>
	/// Returns 1, which Windows reads as success, for every call reason, and ignores all of its
	/// parameters.
	/// </summary>
	public unsafe static int DllMain(void* hModule, uint ul_reason_for_call, void* lpReserved)
	{
		return 1;
	}
}
