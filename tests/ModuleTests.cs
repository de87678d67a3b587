/*
 * Unit tests call Module directly with stack-allocated buffers: string lengths, ExecutionReturn
 * zeroing, DllMain's result, and a full evaluate-push-array-destroy cycle.
 */
using Common;
using Xunit;

public unsafe class ModuleTests
{
	[Fact]
	public void LengthsStopAtFirstZero()
	{
		// Three nonzero bytes precede the first zero, so the trailing 100 must not be counted.
		sbyte* bytes = stackalloc sbyte[] { 97, 98, 99, 0, 100, 0 };
		// 0x263A counts as one ushort unit, giving 2.
		ushort* chars = stackalloc ushort[] { 0x263A, 98, 0, 99, 0 };
		Assert.Equal(3u, Module.strlen(bytes));
		Assert.Equal(2u, Module.wcslen(chars));
	}

	[Fact]
	public void ConstructExecutionReturnZeroesEightBytes()
	{
		// -1 sets all eight bytes, so reading 0 proves every one was cleared.
		long memory = -1;
		var result = (ExecutionReturn*)&memory;
		Assert.True(Module.ConstructExecutionReturn(result) == result);
		Assert.Equal(0, memory);
	}

	[Fact]
	public void DllMainReturnsOne()
	{
		for (uint reason = 0; reason < 4; reason++)
			Assert.Equal(1, Module.DllMain(null, reason, null));
	}

	[Fact]
	public void ThingGoesThroughStackAndArray()
	{
		sbyte* code = stackalloc sbyte[] { 120, 0 };
		CThingStack* stack = Module.CreateCThingStack(null);
		CThing* thing = Module.EvaluateCode(code, null, stack, null, null);
		Assert.True(thing != null);
		Module.SetThingSource(thing, 1, 2, code);
		Module.PushThing(stack, thing);
		Module.ReleaseThing(thing);
		CThingArray array;
		Module.FillWithStack(Module.ConstructThingArray(&array), stack);
		Module.ReleaseAll(&array);
		Module.DestroyThingArray(&array);
		Module.DestroyThingStack(stack);
	}
}
