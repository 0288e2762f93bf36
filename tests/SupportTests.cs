/*
 * Checks the module's helpers for 28-byte strings, ATL's wide-to-ANSI conversion, window-module
 * teardown, error mapping, and the copy rules of handles, registry keys and BSTRs. Objects are raw
 * blocks from Module.@new of each stub's size. Fields are poked at byte offsets as 32-bit ints, so
 * the tests assume a 32-bit process.
 */
using System;
using System.Runtime.InteropServices;
using Xunit;

public unsafe class SupportTests
{
	/// <summary>
	/// Builds a string by the steps the helpers expect: reset to empty, grow to the length, copy
	/// the bytes, then set the size with StringEos.
	/// </summary>
	static std.String* MakeString(string text)
	{
		std.String* s = (std.String*)Module.@new(28u);
		Module.StringTidy(s, false, 0u);
		Module.StringGrow(s, (uint)text.Length, false);
		Module.CharCopy(Module.StringPointer(s), Data.Ansi(text), (uint)text.Length);
		Module.StringEos(s, (uint)text.Length);
		return s;
	}

	[Fact]
	public void StringAssignKeepsTheRangeAndChecksTheOffset()
	{
		std.String* s = MakeString("0123456789");
		// Source and target are the same object; offset 3 with count 4 leaves 3456.
		Module.StringAssign(s, s, 3u, 4u);
		Assert.Equal("3456", new string(Module.StringCStr(s)));
		Assert.Equal(4u, Module.StringSize(s));

		// This string has 20 characters, more than the 15 that the 28-byte string keeps inline.
		std.String* longer = MakeString("abcdefghijklmnopqrst");
		std.String* copy = MakeString("");
		Module.StringAssign(copy, longer, 2u, Module.StringNpos);
		Assert.Equal("cdefghijklmnopqrst", new string(Module.StringCStr(copy)));
		Module.StringErase(copy, 5u, Module.StringNpos);
		Assert.Equal("cdefg", new string(Module.StringCStr(copy)));

		// An offset equal to the source length gives an empty string; one past it throws.
		Module.StringAssign(copy, longer, 20u, 1u);
		Assert.Equal("", new string(Module.StringCStr(copy)));
		Assert.Throws<ArgumentOutOfRangeException>(() => Module.StringAssign(copy, longer, 21u, 1u));
	}

	[Fact]
	public void DebugStringCopyTakesTheWholeText()
	{
		std.DebugString* source = (std.DebugString*)Module.@new(28u);
		Module.DebugStringTidy(source, false, 0u);
		Module.DebugStringGrow(source, 20u, false);
		Module.CharCopy(Module.DebugStringPointer(source), Data.Ansi("abcdefghijklmnopqrst"), 20u);
		Module.DebugStringEos(source, 20u);
		std._DebugHeapString* copy = (std._DebugHeapString*)Module.@new(28u);
		Module.DebugHeapStringCopyConstruct(copy, (std._DebugHeapString*)source);
		Assert.Equal("abcdefghijklmnopqrst", new string(Module.DebugStringCStr((std.DebugString*)copy)));
		Module.DebugStringDestruct((std.DebugString*)copy);
		Assert.Equal(0u, Module.DebugStringSize((std.DebugString*)copy));
	}

	[Theory]
	[InlineData(63, true)]
	[InlineData(64, false)]
	public void WideToAnsiUsesTheInlineBufferUpTo63Characters(int length, bool inline)
	{
		// The é puts a non-ASCII character through Encoding.Default. The inline buffer sits at
		// offset 4, after the pointer, and holds 63 characters but not 64, which go to a separate
		// allocation.
		string text = new string('x', length - 1) + "é";
		ATL.CW2AEX* ansi = (ATL.CW2AEX*)Module.@new(132u);
		fixed (char* wide = text)
			Module.WideToAnsiConstruct(ansi, (ushort*)wide);
		Assert.Equal(inline, Module.WideToAnsiPointer(ansi) == (sbyte*)((nint)ansi + 4));
		Assert.Equal(text, new string(Module.WideToAnsiPointer(ansi), 0, (int)Module.strlen(Module.WideToAnsiPointer(ansi)), System.Text.Encoding.Default));
		Module.WideToAnsiDestruct(ansi);
	}

	[Fact]
	public void AtlWinModuleTermChecksTheSizeAndClearsTheClasses()
	{
		// A null module fails with the same code as a wrong size field.
		Assert.Equal(-2147024809, Module.AtlWinModuleTerm(null, null));
		ATL._ATL_WIN_MODULE70* module = (ATL._ATL_WIN_MODULE70*)Module.@new(44u);
		Module.memset(module, 0, 44u);
		Module.WinModuleConstruct(module);
		Assert.Equal(0, Module.AtlWinModuleTerm(module, null));
		*(int*)module = 40;
		Assert.Equal(-2147024809, Module.AtlWinModuleTerm(module, null));

		*(int*)module = 44;
		// The class list is a CSimpleArray at offset 32, with its data pointer there and its count
		// at 36. Termination must zero the size field, the count and the pointer.
		sbyte** classes = (sbyte**)Module.malloc(8u);
		*classes = Data.Ansi("Window");
		*(int*)((nint)module + 32) = (int)classes;
		*(int*)((nint)module + 36) = 1;
		Assert.Equal(0, Module.AtlWinModuleTerm(module, null));
		Assert.Equal(0, *(int*)module);
		Assert.Equal(0, Module.SimpleArrayGetSize((ATL.CSimpleArray*)((nint)module + 32)));
		Assert.Equal(0, *(int*)((nint)module + 32));
	}

	[Fact]
	public void AtlThrowLastWin32MapsTheLastError()
	{
		// Unregistering Window fails here and returns 0, leaving a last error for
		// AtlThrowLastWin32 to turn into the HRESULT checked below.
		Assert.Equal(0, Module.UnregisterClassA(Data.Ansi("Window"), null));
		COMException e = Assert.Throws<COMException>(() => Module.AtlThrowLastWin32());
		Assert.Equal(unchecked((int)0x80070583), e.ErrorCode);
	}

	[Fact]
	public void HandleAndKeyCopiesMoveOwnership()
	{
		ATL.CHandle* handle = (ATL.CHandle*)Module.@new(4u);
		ATL.CHandle* handleCopy = (ATL.CHandle*)Module.@new(4u);
		*(int*)handle = 1234;
		// Copy-construction moves the value: the source is left 0, so only one object holds it.
		Module.HandleCopyConstruct(handleCopy, handle);
		Assert.Equal(1234, *(int*)handleCopy);
		Assert.Equal(0, *(int*)handle);

		ATL.CRegKey* key = (ATL.CRegKey*)Module.@new(4u);
		ATL.CRegKey* keyCopy = (ATL.CRegKey*)Module.@new(4u);
		*(int*)key = 5678;
		Module.RegKeyCopyConstruct(keyCopy, key);
		Assert.Equal(5678, *(int*)keyCopy);
		Assert.Equal(0, *(int*)key);
	}

	[Fact]
	public void ComBstrCopyDuplicatesTheString()
	{
		ATL.CComBSTR* source = (ATL.CComBSTR*)Module.@new(4u);
		ATL.CComBSTR* copy = (ATL.CComBSTR*)Module.@new(4u);
		// The 6 bytes are the three UTF-16 characters of abc; the copy gets its own allocation of
		// the same length.
		fixed (char* text = "abc")
			*(int*)source = (int)Module.SysAllocStringByteLen((sbyte*)text, 6u);
		Module.ComBstrCopyConstruct(copy, source);
		Assert.NotEqual(*(int*)source, *(int*)copy);
		Assert.Equal("abc", new string((char*)*(int*)copy));
		Assert.Equal(6u, Module.SysStringByteLen((ushort*)*(int*)copy));

		*(int*)source = 0;
		// A null source yields a null copy.
		Module.ComBstrCopyConstruct(copy, source);
		Assert.True(Module.ComBstrIsNull(copy));
	}
}
