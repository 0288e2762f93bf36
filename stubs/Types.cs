// Stand-ins for the Windows SDK, ATL and C++ library types that Module.cs names. The code reaches
// into them only at fixed byte offsets, so each is an opaque struct of its 32-bit size.
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct g { }
	[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct bk { }
	[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct _DebugHeapString { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct locale { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Timevec { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Lockit { }
	internal struct d { }
	internal struct bi { }
	internal struct bj { }
	internal struct cb { }
	internal struct cc { }
	internal struct _String_base { }
	internal struct _DebugHeapTag_t { }
}

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 132)] internal struct be { }
	[StructLayout(LayoutKind.Sequential, Size = 132)] internal struct aj { }
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct bt { }
	[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct _ATL_WIN_MODULE70 { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CComCriticalSection { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTraceFileAndLineInfo { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTrace { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CAtlBaseModule { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CRegKey { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComBSTR { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CAtlException { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CTraceCategory { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct af { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ah { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct ai { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct bq { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct br { }
}

namespace ATL._ATL_SAFE_ALLOCA_IMPL
{
	internal struct z
	{
		internal struct CAtlSafeAllocBufferNode { }
	}
}

[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagVARIANT { }
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct IUnknown { }
internal struct _iobuf { }
internal struct tm { }
internal struct _OSVERSIONINFOA { }
internal struct _s__ThrowInfo { }
