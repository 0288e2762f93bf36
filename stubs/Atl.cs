// Stand-in for the ATL and C++ library template code that the module compiled in: the helpers
// Module.cs calls, with only what their callers need.
using System.Runtime.InteropServices;

internal partial class Module
{
	// Bit 0: Windows version detection has run. PlatformIsWin9x: the Windows 9x family was found.
	public static uint PlatformDetected;
	public static bool PlatformIsWin9x;
	// npos of the two string kinds.
	public static uint StringNpos = uint.MaxValue;
	public static uint DebugStringNpos = uint.MaxValue;

	// The size at +20 becomes n and a terminator goes at position n.
	public static unsafe void StringEos(std.String* _This, uint n)
	{
		*(int*)((nint)_This + 20) = (int)n;
		*(StringPointer(_This) + n) = 0;
	}

	public static unsafe void DebugStringEos(std.DebugString* _This, uint n)
	{
		*(int*)((nint)_This + 20) = (int)n;
		*(DebugStringPointer(_This) + n) = 0;
	}

	// A heap buffer of at least _Newsize characters and the terminator replaces the current
	// one, keeping its first _Oldlen characters.
	public static unsafe void StringCopy(std.String* _This, uint _Newsize, uint _Oldlen)
	{
		uint capacity = _Newsize | 15u;
		sbyte* buffer = AllocatorAllocate((std.Allocator*)_This, capacity + 1u);
		CharCopy(buffer, StringPointer(_This), _Oldlen);
		StringTidy(_This, true, 0u);
		*(int*)((nint)_This + 4) = (int)buffer;
		*(int*)((nint)_This + 24) = (int)capacity;
		StringEos(_This, _Oldlen);
	}

	public static unsafe void DebugStringCopy(std.DebugString* _This, uint _Newsize, uint _Oldlen)
	{
		uint capacity = _Newsize | 15u;
		sbyte* buffer = (sbyte*)malloc(capacity + 1u);
		CharCopy(buffer, DebugStringPointer(_This), _Oldlen);
		DebugStringTidy(_This, true, 0u);
		*(int*)((nint)_This + 4) = (int)buffer;
		*(int*)((nint)_This + 24) = (int)capacity;
		DebugStringEos(_This, _Oldlen);
	}

	// Copy construction: start empty, then assign all of _Right.
	public static unsafe void DebugStringCopyConstruct(std.DebugString* _This, std.DebugString* _Right)
	{
		DebugStringTidy(_This, false, 0u);
		DebugStringAssign(_This, _Right, 0u, DebugStringNpos);
	}

	// The locale copy shares the implementation and adds a reference to it (count at +4).
	public static unsafe void LocaleIncref(int impl)
	{
		std._Lockit lockit;
		LockitConstruct(&lockit, 0);
		*(int*)((nint)impl + 4) += 1;
		LockitDestruct(&lockit);
	}

	// Never returns.
	public static void AtlThrow(int hr)
	{
		throw new COMException("HRESULT 0x" + hr.ToString("X8"), hr);
	}

	// A new BSTR with the source's bytes, or 0 for a null source.
	public static unsafe int ComBstrCopy(ATL.CComBSTR* src)
	{
		ushort* text = (ushort*)*(int*)src;
		if (text == null)
			return 0;
		return (int)SysAllocStringByteLen((sbyte*)text, SysStringByteLen(text));
	}

	// The object takes the handle.
	public static unsafe void HandleAttach(ATL.CHandle* _This, void* h)
	{
		*(int*)_This = (int)h;
	}

	public static unsafe void RegKeyAttach(ATL.CRegKey* _This, HKEY__* hKey)
	{
		*(int*)_This = (int)hKey;
	}

	public static unsafe void InterfacePtrBaseConstruct(ATL.InterfacePtrBase* _This, int lp)
	{
		*(int*)_This = lp;
		if (lp != 0)
			((delegate* unmanaged[Stdcall]<int, uint>)*(int*)((nint)(*(int*)lp) + 4))(lp);
	}

	public static unsafe void UnknownPtrBaseConstruct(ATL.UnknownPtrBase* _This, IUnknown* lp)
	{
		InterfacePtrBaseConstruct((ATL.InterfacePtrBase*)_This, (int)lp);
	}

	// Release, the third entry of the interface's vtable.
	public static unsafe void UnknownPtrBaseDestruct(ATL.UnknownPtrBase* _This)
	{
		int p = *(int*)_This;
		if (p != 0)
			((delegate* unmanaged[Stdcall]<int, uint>)*(int*)((nint)(*(int*)p) + 8))(p);
	}

	// The address of element i of the pointer array whose data is at +0.
	public static unsafe sbyte** SimpleArrayElement(ATL.CSimpleArray* _This, int i)
	{
		return (sbyte**)*(int*)_This + i;
	}

	// Up to 128 bytes use the inline buffer at +4; more go to the heap.
	public static unsafe sbyte* TempBufferAllocateBytes(ATL.CTempBuffer* _This, uint nElements)
	{
		if (nElements <= 128u)
			*(int*)_This = (int)((nint)_This + 4);
		else
			TempBufferAllocateHeap(_This, nElements);
		return TempBufferPointer(_This);
	}
}
