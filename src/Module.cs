internal partial class Module
{
	/// <summary>
	/// Every extern in this block has no managed body: MethodImplOptions.Unmanaged with PreserveSig
	/// sends each call straight to a native function with exactly the signature written, return
	/// values included. SuppressUnmanagedCodeSecurity drops the per-call security stack walk.
	/// Pointer arguments are passed as raw addresses, so the caller owns every buffer it hands over
	/// and must keep it alive for the whole call.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void LockitDestruct(std._Lockit* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Runtime.CompilerServices.SpecialName, System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe std._Lockit* LockitConstruct(std._Lockit* p0, int p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetVersionExA(_OSVERSIONINFOA* p0);

	/// <summary>
	/// InterlockedExchangePointer below goes through this 32-bit exchange by casting the pointer
	/// slot to int*.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int InterlockedExchange(int* p0, int p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern uint GetACP();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetLocaleInfoA(uint p0, uint p1, sbyte* p2, int p3);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern uint GetThreadLocale();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void AtlTraceVA(uint p0, sbyte* p1, int p2, uint p3, uint p4, sbyte* p5, sbyte* p6);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint SysStringByteLen(ushort* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* SysAllocStringByteLen(sbyte* p0, uint p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int VariantCopy(tagVARIANT* p0, tagVARIANT* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int AtlWinModuleInit(ATL._ATL_WIN_MODULE70* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memset(void* p0, int p1, uint p2);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper1();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int UnregisterClassA(sbyte* p0, HINSTANCE__* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0);

	/// <summary>
	/// InitializeThunk reads only the top bit of this value to choose between its two
	/// implementations.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern uint GetVersion();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int MultiByteToWideChar(uint p0, uint p1, sbyte* p2, int p3, ushort* p4, int p5);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint GetEnvironmentVariableA(sbyte* p0, sbyte* p1, uint p2);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int CompareStringA(uint p0, uint p1, sbyte* p2, int p3, sbyte* p4, int p5);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrlenW(ushort* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern int _resetstkoflw();

	/// <summary>
	/// WideToAnsiInit calls this with a destination that is either the inline buffer or a malloc
	/// block. A zero result is treated as failure.
	/// </summary>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int GetStringTypeExA(uint p0, uint p1, sbyte* p2, int p3, ushort* p4);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrcmpiA(sbyte* p0, sbyte* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe ushort* wcscpy(ushort* p0, ushort* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int lstrlenA(sbyte* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* CharLowerA(sbyte* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* CharUpperA(sbyte* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void OperatorDelete(void* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* OperatorNewArray(uint p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* malloc(uint p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void free(void* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void RaiseException(uint p0, uint p1, uint p2, uint* p3);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ThrowOutOfRange(std._String_base* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memcpy(void* p0, void* p1, uint p2);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern uint GetLastError();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* memmove(void* p0, void* p1, uint p2);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void ThrowLengthError(std._String_base* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void delete(void* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void __CxxUnregisterExceptionObject(void* p0, int p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxRegisterExceptionObject(void* p0, void* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern int __CxxQueryExceptionSize();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxDetectRethrow(void* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int __CxxExceptionFilter(void* p0, void* p1, int p2, void* p3);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* OperatorNewArray(uint p0, std._DebugHeapTag_t* p1, sbyte* p2, int p3);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void* @new(uint p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper2();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int fclose(_iobuf* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe _iobuf* fopen(sbyte* p0, sbyte* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe void _assert(sbyte* p0, sbyte* p1, uint p2);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* strcat(sbyte* p0, sbyte* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper3();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern double sqrt(double p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void exit(int p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern double log(double p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern double exp(double p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern double fabs(double p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper4();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper5();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern double log10(double p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe uint strlen(sbyte* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int atoi(sbyte* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* strcpy(sbyte* p0, sbyte* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int strcmp(sbyte* p0, sbyte* p1);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe tm* localtime(int* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe int time(int* p0);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper6();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper7();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper8();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern unsafe sbyte* fgets(sbyte* p0, int p1, _iobuf* p2);

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern void NativeHelper9();

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Unmanaged | System.Runtime.CompilerServices.MethodImplOptions.PreserveSig), System.Security.SuppressUnmanagedCodeSecurity]
	public static extern uint _WinMainCRTStartup();

	/// <summary>
	/// Copies exactly one character from _Right to _Left. Both pointers must be valid.
	/// </summary>
	public static unsafe void CharAssign(sbyte* _Left, sbyte* _Right)
	{
		*_Left = *_Right;
	}

	/// <summary>
	/// This copy is memcpy-based, so the ranges must not overlap. StringAssign uses it only when
	/// the source string differs from the destination, and StringTidy copies from a separate heap
	/// block into the inline area.
	/// </summary>
	public static unsafe sbyte* CharCopy(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		void* result = memcpy((void*)_First1, (void*)_First2, _Count);
		return (sbyte*)result;
	}

	/// <summary>
	/// memmove tolerates overlap, which erase needs because it slides the tail of a string leftward
	/// inside the same buffer.
	/// </summary>
	public static unsafe sbyte* CharMove(sbyte* _First1, sbyte* _First2, uint _Count)
	{
		void* result = memmove((void*)_First1, (void*)_First2, _Count);
		return (sbyte*)result;
	}

	/// <summary>
	/// The empty type carries no data, so copying does nothing but hand back the destination.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe std.EmptyType* EmptyTypeCopyConstruct(std.EmptyType* _This, std.EmptyType* __unnamed000)
	{
		return _This;
	}

	/// <summary>
	/// Delegates to DebugStringCopyConstruct by reinterpreting both pointers as DebugString, so the
	/// two layouts must match from offset zero.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe std._DebugHeapString* DebugHeapStringCopyConstruct(std._DebugHeapString* _This, std._DebugHeapString* _Right)
	{
		DebugStringCopyConstruct((std.DebugString*)_This, (std.DebugString*)_Right);
		return _This;
	}

	/// <summary>
	/// Despite the copy name, this goes through TimevecAssign, which empties the source.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe std._Timevec* TimevecCopyConstruct(std._Timevec* _This, std._Timevec* _Right)
	{
		TimevecAssign(_This, _Right);
		return _This;
	}

	/// <summary>
	/// Moves the single int-sized field: the destination takes the source's value and the source is
	/// zeroed, so afterwards only one of the two objects holds it. A second call with the same
	/// source therefore gives the destination 0.
	/// </summary>
	public static unsafe std._Timevec* TimevecAssign(std._Timevec* _This, std._Timevec* _Right)
	{
		*(int*)_This = *(int*)_Right;
		*(int*)_Right = 0;
		return _This;
	}

	/// <summary>
	/// Copies the first 4-byte field and then passes that copied value to LocaleIncref, so the new
	/// object accounts for its own share.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe std.locale* LocaleCopyConstruct(std.locale* _This, std.locale* _Right)
	{
		*(int*)_This = *(int*)_Right;
		LocaleIncref(*(int*)_This);
		return _This;
	}

	/// <summary>
	/// CrtAllocate and CrtFree wrap malloc and free, so a block from one must be released only by
	/// the other. TempBufferAllocateHeap and TempBufferFreeHeap use this pair.
	/// </summary>
	public static unsafe void* CrtAllocate(uint nBytes)
	{
		return malloc(nBytes);
	}

	public static unsafe void CrtFree(void* p)
	{
		free(p);
	}

	/// <summary>
	/// Both the pointer and the slot are cast to 32-bit ints, so this is correct only where
	/// pointers are 4 bytes. The result is the slot's previous contents.
	/// </summary>
	public static unsafe void* InterlockedExchangePointer(void** pp, void* pNew)
	{
		int previous = InterlockedExchange((int*)pp, (int)pNew);
		return (void*)previous;
	}

	/// <summary>
	/// Always returns 3. WideToAnsiConstruct passes it as the code page for WideCharToMultiByte.
	/// </summary>
	public static uint GetConversionCodePage()
	{
		int codePage = 3;
		return (uint)codePage;
	}

	/// <summary>
	/// Reads the 4-byte field at offset 4 of the trace object and passes it as AtlTraceVA's first
	/// argument. All other arguments go through unchanged.
	/// </summary>
	public static unsafe void TraceV(ATL.CTrace* _This, sbyte* pszFileName, int nLine, uint dwCategory, uint nLevel, sbyte* pszFmt, sbyte* args)
	{
		AtlTraceVA((uint)(*(int*)((nint)_This + 4)), pszFileName, nLine, dwCategory, nLevel, pszFmt, args);
	}

	/// <summary>
	/// The layout is the file-name pointer at offset 0 and the line number at offset 4. The name is
	/// stored by address only, so the string must outlive this object.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CTraceFileAndLineInfo* TraceFileAndLineInfoConstruct(ATL.CTraceFileAndLineInfo* _This, sbyte* pszFileName, int nLineNo)
	{
		*(int*)_This = (int)pszFileName;
		*(int*)((nint)_This + 4) = nLineNo;
		return _This;
	}

	/// <summary>
	/// The category value is the object's first 4-byte field.
	/// </summary>
	public static unsafe uint TraceCategoryValue(ATL.CTraceCategory* _This)
	{
		int category = *(int*)_This;
		return (uint)category;
	}

	/// <summary>
	/// Raises the exception with an argument count of 0 and a null argument array, so handlers see
	/// only the code and the flags.
	/// </summary>
	public static unsafe void AtlRaiseException(uint dwExceptionCode, uint dwExceptionFlags)
	{
		RaiseException(dwExceptionCode, dwExceptionFlags, 0u, null);
	}

	/// <summary>
	/// Stores the HRESULT as the object's only field.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CAtlException* AtlExceptionConstruct(ATL.CAtlException* _This, int hr)
	{
		*(int*)_This = hr;
		return _This;
	}

	/// <summary>
	/// Turns GetLastError into a failure HRESULT and throws it through AtlThrow, so this method
	/// never returns normally when AtlThrow throws.
	/// </summary>
	public static void AtlThrowLastWin32()
	{
		uint lastError = GetLastError();
		uint hr;
		// A value that is zero, or negative when read as int, passes through unchanged. A positive
		// code keeps its low 16 bits, gets 7 in bits 16 to 18 and gets the top bit set. Example:
		// error 5 becomes 0x80070005, which is -2147024891 as an int, while an error of 0 reaches
		// AtlThrow as 0.
		if ((int)lastError <= 0)
			hr = lastError;
		else
			hr = (lastError & 65535u) | 458752u | 2147483648u;
		AtlThrow((int)hr);
	}

	/// <summary>
	/// Only zeroes the object's 24 bytes and makes no operating system call.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CComCriticalSection* CriticalSectionConstruct(ATL.CComCriticalSection* _This)
	{
		memset((void*)_This, 0, 24u);
		return _This;
	}

	/// <summary>
	/// Calls DeleteCriticalSection on the object viewed as the raw structure and returns 0 whatever
	/// happened. AtlWinModuleTerm calls it once during module teardown.
	/// </summary>
	public static unsafe int CriticalSectionTerm(ATL.CComCriticalSection* _This)
	{
		DeleteCriticalSection((_RTL_CRITICAL_SECTION*)_This);
		return 0;
	}

	/// <summary>
	/// The module instance handle lives in the 4-byte field at offset 4.
	/// </summary>
	public static unsafe HINSTANCE__* GetModuleInstance(ATL.CAtlBaseModule* _This)
	{
		int instance = *(int*)((nint)_This + 4);
		return (HINSTANCE__*)instance;
	}

	/// <summary>
	/// Copies by passing the source's first field, the raw interface value, to
	/// InterfacePtrBaseConstruct. The base constructor decides any reference counting.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.InterfacePtr* InterfacePtrCopyConstruct(ATL.InterfacePtr* _This, ATL.InterfacePtr* lp)
	{
		InterfacePtrBaseConstruct((ATL.InterfacePtrBase*)_This, *(int*)lp);
		return _This;
	}

	/// <summary>
	/// Follows the same pattern for the IUnknown-based pointer, reading the source's first field as
	/// an IUnknown pointer.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.UnknownQIPtr* UnknownPtrCopyConstruct(ATL.UnknownQIPtr* _This, ATL.UnknownQIPtr* lp)
	{
		UnknownPtrConstruct((ATL.UnknownPtr*)_This, (IUnknown*)*(int*)lp);
		return _This;
	}

	/// <summary>
	/// Destruction is left entirely to UnknownPtrBaseDestruct.
	/// </summary>
	public static unsafe void UnknownPtrDestruct(ATL.UnknownPtr* _This)
	{
		UnknownPtrBaseDestruct((ATL.UnknownPtrBase*)_This);
	}

	/// <summary>
	/// ComBstrCopy's result becomes the new string. A null result counts as failure only when the
	/// source was non-null, and then the fixed negative code -2147024882 is thrown. Copying a null
	/// string yields null without throwing.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CComBSTR* ComBstrCopyConstruct(ATL.CComBSTR* _This, ATL.CComBSTR* src)
	{
		*(int*)_This = ComBstrCopy(src);
		if (!ComBstrIsNull(src) && *(int*)_This == 0)
			AtlThrow(-2147024882);
		return _This;
	}

	/// <summary>
	/// A CComBSTR is null when its only field is 0.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public static unsafe bool ComBstrIsNull(ATL.CComBSTR* _This)
	{
		return *(int*)_This == 0;
	}

	/// <summary>
	/// The variant's type field is set to 0 before copying because VariantCopy clears its
	/// destination first and must find a valid empty variant there, not leftover bytes.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CComVariant* ComVariantCopyConstruct(ATL.CComVariant* _This, ATL.CComVariant* varSrc)
	{
		*(short*)_This = 0;
		ComVariantInternalCopy(_This, (tagVARIANT*)varSrc);
		return _This;
	}

	/// <summary>
	/// Returns VariantCopy's HRESULT without acting on it. ComVariantInternalCopy decides what a
	/// failure means.
	/// </summary>
	public static unsafe int ComVariantCopy(ATL.CComVariant* _This, tagVARIANT* pSrc)
	{
		int hr = VariantCopy((tagVARIANT*)_This, pSrc);
		return hr;
	}

	/// <summary>
	/// A failed VariantCopy does not throw. Instead the variant is given type code 10 and the
	/// failing HRESULT is stored in the value field at offset 8, so callers find the error in the
	/// copy itself.
	/// </summary>
	public static unsafe void ComVariantInternalCopy(ATL.CComVariant* _This, tagVARIANT* pSrc)
	{
		int hr = ComVariantCopy(_This, pSrc);
		if (hr < 0)
		{
			*(short*)_This = 10;
			*(int*)((nint)_This + 8) = hr;
		}
	}

	/// <summary>
	/// Transfers ownership: the destination starts empty and takes the detached value, and the
	/// source is left at 0, so only one object ends up holding the handle.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CHandle* HandleCopyConstruct(ATL.CHandle* _This, ATL.CHandle* h)
	{
		*(int*)_This = 0;
		HandleAttach(_This, HandleDetach(h));
		return _This;
	}

	/// <summary>
	/// Returns the stored handle and clears the field, so the caller now owns the handle.
	/// </summary>
	public static unsafe void* HandleDetach(ATL.CHandle* _This)
	{
		void* handle = (void*)*(int*)_This;
		*(int*)_This = 0;
		return handle;
	}

	/// <summary>
	/// The module block holds a critical section at offset 4 and the class-name array at offset 32.
	/// This sets up those two and leaves the first field, which AtlWinModuleTerm checks, untouched.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL._ATL_WIN_MODULE70* WinModuleConstruct(ATL._ATL_WIN_MODULE70* _This)
	{
		CriticalSectionConstruct((ATL.CComCriticalSection*)((nint)_This + 4));
		SimpleArrayConstruct((ATL.CSimpleArray*)((nint)_This + 32));
		return _This;
	}

	/// <summary>
	/// Only the array is released here. The critical section is deleted by AtlWinModuleTerm.
	/// </summary>
	public static unsafe void WinModuleDestruct(ATL._ATL_WIN_MODULE70* _This)
	{
		SimpleArrayDestruct((ATL.CSimpleArray*)((nint)_This + 32));
	}

	/// <summary>
	/// Applies the same ownership transfer as HandleCopyConstruct to a registry key: the source
	/// ends at 0.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CRegKey* RegKeyCopyConstruct(ATL.CRegKey* _This, ATL.CRegKey* key)
	{
		*(int*)_This = 0;
		RegKeyAttach(_This, RegKeyDetach(key));
		return _This;
	}

	/// <summary>
	/// Returns the key and clears the field, handing ownership to the caller.
	/// </summary>
	public static unsafe HKEY__* RegKeyDetach(ATL.CRegKey* _This)
	{
		HKEY__* key = (HKEY__*)*(int*)_This;
		*(int*)_This = 0;
		return key;
	}

	/// <summary>
	/// A null block returns -2147024809, a first field of 0 means already terminated and returns 0,
	/// and any first field other than 44 returns -2147024809. Otherwise the method unregisters each
	/// recorded class name with hInst, empties the array, deletes the critical section and zeroes
	/// the first field. Because of that last step, a second call takes the 0 path and succeeds.
	/// </summary>
	public static unsafe int AtlWinModuleTerm(ATL._ATL_WIN_MODULE70* pWinModule, HINSTANCE__* hInst)
	{
		int result;
		if (pWinModule == null)
			result = -2147024809;
		else if (*(int*)pWinModule == 0)
			result = 0;
		else if (*(int*)pWinModule != 44)
			result = -2147024809;
		else
		{
			// Names are unregistered before RemoveAll because RemoveAll frees the storage that
			// holds the name pointers.
			for (int i = 0; i < SimpleArrayGetSize((ATL.CSimpleArray*)((nint)pWinModule + 32)); i++)
				UnregisterClassA(*SimpleArrayElement((ATL.CSimpleArray*)((nint)pWinModule + 32), i), hInst);
			SimpleArrayRemoveAll((ATL.CSimpleArray*)((nint)pWinModule + 32));
			CriticalSectionTerm((ATL.CComCriticalSection*)((nint)pWinModule + 4));
			*(int*)pWinModule = 0;
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Picks one of two implementations and publishes it into *ppThunk with an atomic exchange, so
	/// a thread calling through the thunk sees either the old pointer or the new one, never a torn
	/// value. PlatformDetected and PlatformIsWin9x are static state shared by every call.
	/// </summary>
	public static unsafe void InitializeThunk(void** ppThunk, void* pfnWin9x, void* pfnNT)
	{
		// Bit 0 of PlatformDetected records that detection has run, so GetVersion is queried once.
		// The high bit of GetVersion is set on the Windows 9x family.
		if ((PlatformDetected & 1u) == 0u)
		{
			PlatformDetected |= 1u;
			int isWin9x;
			if ((GetVersion() & 2147483648u) == 0u)
				isWin9x = 0;
			else
				isWin9x = 1;
			PlatformIsWin9x = isWin9x != 0;
		}
		void* target;
		if (PlatformIsWin9x)
			target = pfnWin9x;
		else
			target = pfnNT;
		InterlockedExchangePointer(ppThunk, target);
	}

	/// <summary>
	/// String layout: offset 4 holds either 16 bytes of inline characters or a heap pointer, offset
	/// 20 holds the length and offset 24 the capacity. This method reads the length.
	/// </summary>
	public static unsafe uint StringSize(std.String* _This)
	{
		int size = *(int*)((nint)_This + 20);
		return (uint)size;
	}

	/// <summary>
	/// Destruction goes through DebugStringTidy with built set to true and size 0. That frees any
	/// heap buffer and leaves an empty inline string.
	/// </summary>
	public static unsafe void DebugStringDestruct(std.DebugString* _This)
	{
		DebugStringTidy(_This, true, 0u);
	}

	/// <summary>
	/// The manager starts with its first field, the node list, at 0.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* SafeAllocaConstruct(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager* _This)
	{
		*(int*)_This = 0;
		return _This;
	}

	/// <summary>
	/// Delegates entirely to UnknownPtrBaseConstruct with the raw pointer.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.UnknownPtr* UnknownPtrConstruct(ATL.UnknownPtr* _This, IUnknown* lp)
	{
		UnknownPtrBaseConstruct((ATL.UnknownPtrBase*)_This, lp);
		return _This;
	}

	/// <summary>
	/// A buffer pointer of 0 means nothing has been allocated yet.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CTempBuffer* TempBufferConstruct(ATL.CTempBuffer* _This)
	{
		*(int*)_This = 0;
		return _This;
	}

	/// <summary>
	/// The buffer is freed only when its pointer is not the inline storage at offset 4. A freshly
	/// constructed buffer holds 0, which goes to free as a null pointer, and the C runtime ignores
	/// it.
	/// </summary>
	public static unsafe void TempBufferDestruct(ATL.CTempBuffer* _This)
	{
		if (*(int*)_This != (int)((nint)_This + 4))
			TempBufferFreeHeap(_This);
	}

	/// <summary>
	/// Returns the current buffer pointer, which stays 0 until an allocation succeeds.
	/// </summary>
	public static unsafe sbyte* TempBufferPointer(ATL.CTempBuffer* _This)
	{
		int buffer = *(int*)_This;
		return (sbyte*)buffer;
	}

	/// <summary>
	/// The element count is passed on unchanged to TempBufferAllocateBytes.
	/// </summary>
	public static unsafe sbyte* TempBufferAllocate(ATL.CTempBuffer* _This, uint nElements)
	{
		sbyte* buffer = TempBufferAllocateBytes(_This, nElements);
		return buffer;
	}

	/// <summary>
	/// Element storage sits at offset 0, the element count at 4 and a third field at 8. All three
	/// start at 0, so GetSize reports 0 and RemoveAll finds nothing to free.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CSimpleArray* SimpleArrayConstruct(ATL.CSimpleArray* _This)
	{
		*(int*)_This = 0;
		*(int*)((nint)_This + 4) = 0;
		*(int*)((nint)_This + 8) = 0;
		return _This;
	}

	/// <summary>
	/// Frees only the storage block. Whatever the elements point to is not released here.
	/// </summary>
	public static unsafe void SimpleArrayDestruct(ATL.CSimpleArray* _This)
	{
		SimpleArrayRemoveAll(_This);
	}

	public static unsafe int SimpleArrayGetSize(ATL.CSimpleArray* _This)
	{
		int size = *(int*)((nint)_This + 4);
		return size;
	}

	/// <summary>
	/// The storage block is released with free, so it must come from the C heap. The count and the
	/// third field are reset either way, which makes repeated calls harmless.
	/// </summary>
	public static unsafe void SimpleArrayRemoveAll(ATL.CSimpleArray* _This)
	{
		if (*(int*)_This != 0)
		{
			free((void*)*(int*)_This);
			*(int*)_This = 0;
		}
		*(int*)((nint)_This + 4) = 0;
		*(int*)((nint)_This + 8) = 0;
	}

	/// <summary>
	/// The buffer pointer starts at the inline area at offset 4, so short conversions need no heap
	/// allocation. WideToAnsiInit may replace it with a malloc block or with 0.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe ATL.CW2AEX* WideToAnsiConstruct(ATL.CW2AEX* _This, ushort* psz)
	{
		*(int*)_This = (int)((nint)_This + 4);
		WideToAnsiInit(_This, psz, GetConversionCodePage());
		return _This;
	}

	/// <summary>
	/// Frees only a heap block. The inline area is part of the object, and a 0 pointer left by a
	/// null input goes to free harmlessly.
	/// </summary>
	public static unsafe void WideToAnsiDestruct(ATL.CW2AEX* _This)
	{
		if (*(int*)_This != (int)((nint)_This + 4))
			free((void*)*(int*)_This);
	}

	public static unsafe sbyte* WideToAnsiPointer(ATL.CW2AEX* _This)
	{
		int buffer = *(int*)_This;
		return (sbyte*)buffer;
	}

	/// <summary>
	/// The allocator has no state, so copying reduces to AllocatorCopyConstruct, which returns the
	/// destination.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe std.DebugAllocator* DebugAllocatorCopyConstruct(std.DebugAllocator* _This, std.DebugAllocator* _Right)
	{
		AllocatorCopyConstruct((std.Allocator*)_This, (std.Allocator*)_Right);
		return _This;
	}

	/// <summary>
	/// Assigns the substring of _Right that starts at _Roff and is at most _Count characters long.
	/// A _Roff past the end throws out of range, while a _Roff equal to the length gives an empty
	/// result. Example: _Right is "hello world" (length 11), _Roff is 6 and _Count is StringNpos,
	/// so count becomes min(5, npos) = 5 and the result is "world".
	/// </summary>
	public static unsafe std.String* StringAssign(std.String* _This, std.String* _Right, uint _Roff, uint _Count)
	{
		if (StringSize(_Right) < _Roff)
			ThrowOutOfRange((std._String_base*)_This);
		uint count = StringSize(_Right) - _Roff;
		if (_Count < count)
			count = _Count;
		// When the source is the string itself, copying would read from the buffer being written.
		// So the wanted slice is kept by erasing the tail first and then the head, because erasing
		// the head first would shift the tail offset. Example: for "hello world" with _Roff 6 and
		// count 5, the tail erase from 11 removes nothing, then erasing positions 0 to 5 leaves
		// "world".
		if (_This == _Right)
		{
			StringErase(_This, _Roff + count, StringNpos);
			StringErase(_This, 0u, _Roff);
		}
		else if (StringGrow(_This, count, false))
		{
			// StringGrow returns false for a zero count. It has then already terminated the string
			// as empty, and there is nothing to copy.
			CharCopy(StringPointer(_This), StringCStr(_Right) + (int)_Roff, count);
			StringEos(_This, count);
		}
		return _This;
	}

	/// <summary>
	/// Returns the string to inline form with capacity 15 and length _Newsize. With _Built false,
	/// the old contents are ignored. With a heap buffer (capacity 16 or more), the first _Newsize
	/// characters are copied into the inline area and the block of capacity+1 bytes is released, so
	/// _Newsize must then be at most 15.
	/// </summary>
	public static unsafe void StringTidy(std.String* _This, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built, uint _Newsize)
	{
		if (!_Built)
			{}
		else if (16u <= (uint)(*(int*)((nint)_This + 24)))
		{
			// The heap pointer is saved first because it occupies the same bytes at offset 4 that
			// the copy overwrites.
			sbyte* heapBuffer = (sbyte*)*(int*)((nint)_This + 4);
			if (0u < _Newsize)
				CharCopy((sbyte*)((nint)_This + 4), heapBuffer, _Newsize);
			AllocatorDeallocate((std.Allocator*)_This, heapBuffer, (uint)(*(int*)((nint)_This + 24) + 1));
		}
		*(int*)((nint)_This + 24) = 15;
		StringEos(_This, _Newsize);
	}

	/// <summary>
	/// A capacity of 16 or more means offset 4 holds a heap pointer; below that, the characters sit
	/// inline at offset 4. Example: with capacity 15 the result is the object's own address plus 4,
	/// and with capacity 31 it is the stored pointer.
	/// </summary>
	public static unsafe sbyte* StringCStr(std.String* _This)
	{
		nint buffer;
		if (16u <= (uint)(*(int*)((nint)_This + 24)))
			buffer = *(int*)((nint)_This + 4);
		else
			buffer = (nint)_This + 4;
		return (sbyte*)buffer;
	}

	/// <summary>
	/// Only the stateless allocator part is initialized here.
	/// </summary>
	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe std.StringVal* StringValConstruct(std.StringVal* _This, std.Allocator* _Al)
	{
		AllocatorCopyConstruct((std.Allocator*)_This, _Al);
		return _This;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe std.Allocator* AllocatorCopyConstruct(std.Allocator* _This, std.Allocator* __unnamed000)
	{
		return _This;
	}

	/// <summary>
	/// Uses the same algorithm as StringAssign for the debug-allocator string, including the
	/// tail-then-head erase for self-assignment.
	/// </summary>
	public static unsafe std.DebugString* DebugStringAssign(std.DebugString* _This, std.DebugString* _Right, uint _Roff, uint _Count)
	{
		if (DebugStringSize(_Right) < _Roff)
			ThrowOutOfRange((std._String_base*)_This);
		uint count = DebugStringSize(_Right) - _Roff;
		if (_Count < count)
			count = _Count;
		if (_This == _Right)
		{
			DebugStringErase(_This, _Roff + count, DebugStringNpos);
			DebugStringErase(_This, 0u, _Roff);
		}
		else if (DebugStringGrow(_This, count, false))
		{
			CharCopy(DebugStringPointer(_This), DebugStringCStr(_Right) + (int)_Roff, count);
			DebugStringEos(_This, count);
		}
		return _This;
	}

	/// <summary>
	/// Mirrors StringTidy, but hands the heap block to DebugAllocatorDeallocate, which ends in free
	/// rather than delete.
	/// </summary>
	public static unsafe void DebugStringTidy(std.DebugString* _This, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Built, uint _Newsize)
	{
		if (!_Built)
			{}
		else if (16u <= (uint)(*(int*)((nint)_This + 24)))
		{
			sbyte* heapBuffer = (sbyte*)*(int*)((nint)_This + 4);
			if (0u < _Newsize)
				CharCopy((sbyte*)((nint)_This + 4), heapBuffer, _Newsize);
			DebugAllocatorDeallocate((std.DebugAllocator*)_This, heapBuffer, (uint)(*(int*)((nint)_This + 24) + 1));
		}
		*(int*)((nint)_This + 24) = 15;
		DebugStringEos(_This, _Newsize);
	}

	/// <summary>
	/// Makes the same inline-or-heap choice as StringCStr, keyed on the capacity at offset 24.
	/// </summary>
	public static unsafe sbyte* DebugStringCStr(std.DebugString* _This)
	{
		nint buffer;
		if (16u <= (uint)(*(int*)((nint)_This + 24)))
			buffer = *(int*)((nint)_This + 4);
		else
			buffer = (nint)_This + 4;
		return (sbyte*)buffer;
	}

	[System.Runtime.CompilerServices.SpecialName]
	public static unsafe std.DebugStringVal* DebugStringValConstruct(std.DebugStringVal* _This, std.DebugAllocator* _Al)
	{
		DebugAllocatorCopyConstruct((std.DebugAllocator*)_This, _Al);
		return _This;
	}

	/// <summary>
	/// Releases the block with CrtFree, pairing with CrtAllocate in TempBufferAllocateHeap.
	/// </summary>
	public static unsafe void TempBufferFreeHeap(ATL.CTempBuffer* _This)
	{
		CrtFree((void*)*(int*)_This);
	}

	/// <summary>
	/// A null source sets the buffer pointer to 0 and converts nothing. Otherwise the output size
	/// is taken as twice the wide length including the terminator. Up to 128 bytes uses the inline
	/// buffer set by the constructor, anything larger uses malloc, and a failed malloc throws
	/// -2147024882. Example: 63 characters give 64*2 = 128 bytes and stay inline, while 70
	/// characters give 142 bytes on the heap.
	/// </summary>
	public static unsafe void WideToAnsiInit(ATL.CW2AEX* _This, ushort* psz, uint nCodePage)
	{
		if (psz == null)
			*(int*)_This = 0;
		else
		{
			int byteLength;
			// The +1 counts the terminating zero, so WideCharToMultiByte writes it as well.
			int charLength = lstrlenW(psz) + 1;
			byteLength = charLength * 2;
			if (byteLength > 128)
			{
				*(int*)_This = (int)malloc((uint)byteLength);
				if (*(int*)_This == 0)
					AtlThrow(-2147024882);
			}
			// A zero result from the conversion is thrown as the last Win32 error. A heap block
			// taken just before stays in the object for WideToAnsiDestruct to free.
			if (WideCharToMultiByte(nCodePage, 0u, psz, charLength, (sbyte*)*(int*)_This, byteLength, null, null) == 0)
				AtlThrowLastWin32();
		}
	}

	/// <summary>
	/// Node data begins 8 bytes past the start of the node, after its header.
	/// </summary>
	public static unsafe void* SafeAllocNodeData(ATL._ATL_SAFE_ALLOCA_IMPL.CAtlSafeAllocBufferManager.CAtlSafeAllocBufferNode* _This)
	{
		nint data = (nint)_This + 8;
		return (void*)data;
	}

	/// <summary>
	/// Removes _Count characters at _Off, clamping _Count to what remains, and throws when _Off is
	/// past the length. The tail is slid left with memmove and the string is re-terminated.
	/// Example: with length 10, _Off 3 and _Count 4, the 3 characters from position 7 move to
	/// position 3 and the new length is 6. Passing StringNpos as _Count erases to the end.
	/// </summary>
	public static unsafe std.String* StringErase(std.String* _This, uint _Off, uint _Count)
	{
		if ((uint)(*(int*)((nint)_This + 20)) < _Off)
			ThrowOutOfRange((std._String_base*)_This);
		// The remaining length is computed before comparing, so a huge _Count such as npos is
		// never added to _Off and cannot wrap around.
		if ((uint)(*(int*)((nint)_This + 20) - (int)_Off) < _Count)
			_Count = (uint)(*(int*)((nint)_This + 20)) - _Off;
		if (0u < _Count)
		{
			CharMove((sbyte*)((nint)StringPointer(_This) + (int)_Off), (sbyte*)((nint)StringPointer(_This) + (int)_Off + (int)_Count), (uint)(*(int*)((nint)_This + 20)) - _Off - _Count);
			uint newSize = (uint)(*(int*)((nint)_This + 20)) - _Count;
			StringEos(_This, newSize);
		}
		return _This;
	}

	/// <summary>
	/// Ensures room for _Newsize characters and returns true only for a nonzero size, which tells
	/// the caller whether to copy. A size larger than the capacity makes StringCopy enlarge the
	/// string while keeping the current length. With _Trim set and a size under 16, the string
	/// drops back to inline storage holding min(_Newsize, length) characters. A size of 0 otherwise
	/// just terminates the string as empty.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public static unsafe bool StringGrow(std.String* _This, uint _Newsize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Trim)
	{
		if (StringMaxSize(_This) < _Newsize)
			ThrowLengthError((std._String_base*)_This);
		if ((uint)(*(int*)((nint)_This + 24)) < _Newsize)
			StringCopy(_This, _Newsize, (uint)(*(int*)((nint)_This + 20)));
		else if (_Trim && _Newsize < 16u)
		{
			uint keep;
			if (_Newsize < (uint)(*(int*)((nint)_This + 20)))
				keep = _Newsize;
			else
				keep = (uint)(*(int*)((nint)_This + 20));
			StringTidy(_This, true, keep);
		}
		else if (_Newsize == 0u)
			StringEos(_This, 0u);
		return 0u < _Newsize;
	}

	/// <summary>
	/// Makes the same inline-or-heap choice as StringCStr and is used for writing into the buffer.
	/// </summary>
	public static unsafe sbyte* StringPointer(std.String* _This)
	{
		nint buffer;
		if (16u <= (uint)(*(int*)((nint)_This + 24)))
			buffer = *(int*)((nint)_This + 4);
		else
			buffer = (nint)_This + 4;
		return (sbyte*)buffer;
	}

	public static unsafe void AllocatorDeallocate(std.Allocator* _This, sbyte* _Ptr, uint __unnamed001)
	{
		delete((void*)_Ptr);
	}

	/// <summary>
	/// Applies the same clamping and memmove steps as StringErase to the debug string.
	/// </summary>
	public static unsafe std.DebugString* DebugStringErase(std.DebugString* _This, uint _Off, uint _Count)
	{
		if ((uint)(*(int*)((nint)_This + 20)) < _Off)
			ThrowOutOfRange((std._String_base*)_This);
		if ((uint)(*(int*)((nint)_This + 20) - (int)_Off) < _Count)
			_Count = (uint)(*(int*)((nint)_This + 20)) - _Off;
		if (0u < _Count)
		{
			CharMove((sbyte*)((nint)DebugStringPointer(_This) + (int)_Off), (sbyte*)((nint)DebugStringPointer(_This) + (int)_Off + (int)_Count), (uint)(*(int*)((nint)_This + 20)) - _Off - _Count);
			uint newSize = (uint)(*(int*)((nint)_This + 20)) - _Count;
			DebugStringEos(_This, newSize);
		}
		return _This;
	}

	public static unsafe uint DebugStringSize(std.DebugString* _This)
	{
		int size = *(int*)((nint)_This + 20);
		return (uint)size;
	}

	/// <summary>
	/// Follows the same rules as StringGrow, using DebugStringCopy and DebugStringTidy.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
	public static unsafe bool DebugStringGrow(std.DebugString* _This, uint _Newsize, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool _Trim)
	{
		if (DebugStringMaxSize(_This) < _Newsize)
			ThrowLengthError((std._String_base*)_This);
		if ((uint)(*(int*)((nint)_This + 24)) < _Newsize)
			DebugStringCopy(_This, _Newsize, (uint)(*(int*)((nint)_This + 20)));
		else if (_Trim && _Newsize < 16u)
		{
			uint keep;
			if (_Newsize < (uint)(*(int*)((nint)_This + 20)))
				keep = _Newsize;
			else
				keep = (uint)(*(int*)((nint)_This + 20));
			DebugStringTidy(_This, true, keep);
		}
		else if (_Newsize == 0u)
			DebugStringEos(_This, 0u);
		return 0u < _Newsize;
	}

	public static unsafe sbyte* DebugStringPointer(std.DebugString* _This)
	{
		nint buffer;
		if (16u <= (uint)(*(int*)((nint)_This + 24)))
			buffer = *(int*)((nint)_This + 4);
		else
			buffer = (nint)_This + 4;
		return (sbyte*)buffer;
	}

	/// <summary>
	/// The size argument is ignored. DebugHeapDelete passes non-null pointers to free.
	/// </summary>
	public static unsafe void DebugAllocatorDeallocate(std.DebugAllocator* _This, sbyte* _Ptr, uint __unnamed001)
	{
		DebugHeapDelete((void*)_Ptr);
	}

	/// <summary>
	/// Allocates nBytes through CrtAllocate. A null result throws -2147024882 before the field is
	/// written, so the old pointer stays in place.
	/// </summary>
	public static unsafe void TempBufferAllocateHeap(ATL.CTempBuffer* _This, uint nBytes)
	{
		sbyte* buffer = (sbyte*)CrtAllocate(nBytes);
		if (buffer == null)
			AtlThrow(-2147024882);
		*(int*)_This = (int)buffer;
	}

	/// <summary>
	/// Takes one less than the allocator's limit to leave room for the terminator, and never goes
	/// below 1. AllocatorMaxSize returns uint.MaxValue, which is -1 as an int, so the result is -2
	/// read back as uint: 4294967294.
	/// </summary>
	public static unsafe uint StringMaxSize(std.String* _This)
	{
		uint allocatorMax = AllocatorMaxSize((std.Allocator*)_This);
		int maxSize;
		if (allocatorMax <= 1u)
			maxSize = 1;
		else
			maxSize = (int)allocatorMax - 1;
		return (uint)maxSize;
	}

	/// <summary>
	/// Computes the same limit as StringMaxSize, also by asking the plain allocator.
	/// </summary>
	public static unsafe uint DebugStringMaxSize(std.DebugString* _This)
	{
		uint allocatorMax = AllocatorMaxSize((std.Allocator*)_This);
		int maxSize;
		if (allocatorMax <= 1u)
			maxSize = 1;
		else
			maxSize = (int)allocatorMax - 1;
		return (uint)maxSize;
	}

	/// <summary>
	/// Allocates _Count bytes through AllocateChars, so the block must later go to
	/// AllocatorDeallocate.
	/// </summary>
	public static unsafe sbyte* AllocatorAllocate(std.Allocator* _This, uint _Count)
	{
		sbyte* buffer = AllocateChars(_Count, (sbyte*)0);
		return buffer;
	}

	/// <summary>
	/// Returns uint.MaxValue.
	/// </summary>
	public static unsafe uint AllocatorMaxSize(std.Allocator* _This)
	{
		uint count = uint.MaxValue;
		uint maxSize;
		if (0u < count)
			maxSize = count;
		else
			maxSize = 1u;
		return maxSize;
	}

	/// <summary>
	/// A null pointer is skipped. Any other pointer goes to free, so it must come from the C heap.
	/// </summary>
	public static unsafe void DebugHeapDelete(void* _Ptr)
	{
		if (_Ptr != null)
			free(_Ptr);
	}

	public static unsafe sbyte* AllocateChars(uint _Count, sbyte* __unnamed001)
	{
		void* buffer = @new(_Count);
		return (sbyte*)buffer;
	}

	/// <summary>
	/// Passes df/2 and x/2 to gammq and returns its result. Example: df 2 and x 3 give gammq(1.0,
	/// 1.5). The division by 2.0 is done in floating point, so an odd df gives a half-integer, for
	/// example 1.5 for df 3.
	/// </summary>
	public static double calc_p_value_by_chi_square(int df, double x)
	{
		double p_value;
		double half_x;
		double half_df = df / 2.0;
		half_x = x / 2.0;
		p_value = gammq(half_df, half_x);
		return p_value;
	}

	/// <summary>
	/// Inverts calc_p_value_by_chi_square by bisection over [0, 99999], finding the statistic x for
	/// which gammq(df/2, x/2) equals p_value. A p_value at or below 0 returns the upper bound
	/// 99999, and one at or above 1 returns 0.
	/// </summary>
	public static double calc_statistic_by_chi_square(int df, double p_value)
	{
		double guess;
		double upper;
		double lower = 0.0;
		upper = 99999.0;
		double result;
		if (p_value <= 0.0)
			result = upper;
		else if (p_value >= 1.0)
			result = 0.0;
		else
		{
			// The starting point is df/sqrt(p_value), for example about 4.472 for df 1 and p 0.05.
			// The first step moves one bound to this point, and after that each step halves the
			// bracket until it is narrower than 1e-6.
			guess = df / sqrt(p_value);
			double half_guess;
			double half_df = df / 2.0;
			while (upper - lower > 1e-06)
			{
				half_guess = guess / 2.0;
				// A tail value below p_value means the guess is too large, so the guess becomes
				// the upper bound; otherwise it becomes the lower bound. This relies on gammq
				// falling as its second argument grows.
				if (gammq(half_df, half_guess) < p_value)
					upper = guess;
				else
					lower = guess;
				guess = (upper + lower) * 0.5;
			}
			result = guess;
		}
		return result;
	}

	/// <summary>
	/// Series form: the sum starts at 1/a, and each next term is the previous one times x/(a+n).
	/// The loop stops when a term drops below 3e-7 of the sum and then stores sum*exp(-x + a ln x -
	/// gln). gln receives gammln(a) on every path. An x of 0 stores 0, while a negative x or no
	/// convergence within 200 terms ends the process with exit(1).
	/// </summary>
	public static unsafe void gser(double* gamser, double a, double x, double* gln)
	{
		*gln = gammln(a);
		if (x <= 0.0)
		{
			if (x < 0.0)
				exit(1);
			*gamser = 0.0;
		}
		else
		{
			double sum;
			double term;
			int n;
			double ap = a;
			sum = 1.0 / a;
			term = sum;
			n = 1;
			// Example with a 1 and x 1: the terms are 1, 1/2, 1/6, 1/24 and so on, and the sum
			// tends to 1.71828. With gln 0, the stored value is about 1.71828*exp(-1) = 0.632.
			while (n <= 200)
			{
				ap += 1.0;
				term *= x / ap;
				sum += term;
				if (fabs(term) < fabs(sum) * 3e-07)
				{
					*gamser = sum * exp(-x + a * log(x) - *gln);
					return;
				}
				n++;
			}
			exit(1);
		}
	}

	/// <summary>
	/// Continued-fraction form: the fraction is built as a running product of delta = d*c, with d
	/// and c updated from a_i = -i(i-a) and from b, which rises by 2 starting at x+1-a. The loop
	/// stops when delta is within 3e-7 of 1 and then stores exp(-x + a ln x - gln)*fraction. If 200
	/// steps pass without reaching that, the process ends with exit(1).
	/// </summary>
	public static unsafe void gcf(double* gammcf, double a, double x, double* gln)
	{
		*gln = gammln(a);
		double d_term;
		int i;
		double c_term;
		double b_term = x + 1.0 - a;
		// c starts huge so that the first an/c term is effectively zero.
		c_term = 1e+100;
		d_term = 1.0 / b_term;
		double fraction = d_term;
		i = 1;
		while (i <= 200)
		{
			double delta;
			double an_term = -i * (i - a);
			b_term += 2.0;
			d_term = an_term * d_term + b_term;
			// Clamping tiny d and c values to 1e-100 keeps the reciprocal and quotient that follow
			// from dividing by zero.
			if (fabs(d_term) < 1e-100)
				d_term = 1e-100;
			c_term = b_term + an_term / c_term;
			if (fabs(c_term) < 1e-100)
				c_term = 1e-100;
			d_term = 1.0 / d_term;
			delta = d_term * c_term;
			fraction *= delta;
			if (fabs(delta - 1.0) < 3e-07)
				break;
			i++;
		}
		// i exceeds 200 only when the loop ran out without reaching the break.
		if (i > 200)
			exit(1);
		*gammcf = exp(-x + a * log(x) - *gln) * fraction;
	}

	/// <summary>
	/// Fills f_init with one starting frequency per entry, the count being the 4-byte field at
	/// offset 152 of the table, so f_init needs that many doubles. Type 1 draws random values and
	/// divides each by their total so they sum to 1; any other type sets each to 1/count. Example:
	/// a count of 4 gives 0.25 each. The method always returns 0.
	/// </summary>
	public static unsafe int Init_frequency(estimate_set* table, double* f_init, int init_type)
	{
		int i;
		double value;
		if (init_type == 1)
		{
			value = 0.0;
			for (i = 0; i < *(int*)((nint)table + 152); i++)
			{
				*(double*)((nint)f_init + i * 8) = random_number();
				value += *(double*)((nint)f_init + i * 8);
			}
			for (i = 0; i < *(int*)((nint)table + 152); i++)
				*(double*)((nint)f_init + i * 8) /= value;
		}
		else
		{
			// With a count of 0 the double division gives infinity, but the loop then writes
			// nothing.
			value = 1.0 / *(int*)((nint)table + 152);
			for (i = 0; i < *(int*)((nint)table + 152); i++)
				*(double*)((nint)f_init + i * 8) = value;
		}
		return 0;
	}

	/// <summary>
	/// Runs the EM loop until the likelihood from Total_likelihood_with_penetrance changes by no
	/// more than the threshold between steps, then returns the last likelihood. The two buffers
	/// alternate roles: the newer estimate becomes the input, and Pop_frequency_with_penetrance
	/// writes the next one into the other buffer. On return *f2 holds the final estimate and *f1
	/// the one before it, so callers must read *f2.
	/// </summary>
	public static unsafe double EM_iteration_with_penetrance(estimate_set* table, double** f1, double** f2, double* f_subject)
	{
		double* f_old;
		double change;
		double* f_new;
		double likelihood = default(double);
		int n;
		double previous_likelihood;
		double* swap;
		double threshold;
		f_old = *f1;
		f_new = *f2;
		// The threshold log10(1.00001) is about 4.34e-6. The three doubles at offsets 16, 24 and
		// 32 of the table are reset to 0.1, and those at 40, 48 and 56 to their complements 0.9,
		// so every call starts from the same values whatever earlier runs left there.
		threshold = log10(1.00001);
		*(double*)((nint)table + 16) = 0.1;
		*(double*)((nint)table + 24) = 0.1;
		*(double*)((nint)table + 32) = 0.1;
		*(double*)((nint)table + 40) = 1.0 - *(double*)((nint)table + 16);
		*(double*)((nint)table + 48) = 1.0 - *(double*)((nint)table + 24);
		*(double*)((nint)table + 56) = 1.0 - *(double*)((nint)table + 32);
		// The starting likelihood is taken on *f2, so the caller must place the initial
		// frequencies there, not in *f1.
		previous_likelihood = Total_likelihood_with_penetrance(table, f_new);
		// change starts at 100, so at least one EM step always runs.
		change = 100.0;
		for (n = 0; change > threshold; )
		{
			n++;
			// After this swap, f_old holds the latest estimate and f_new is the buffer to
			// overwrite.
			swap = f_new;
			f_new = f_old;
			f_old = swap;
			Pop_frequency_with_penetrance(table, f_old, f_new, f_subject);
			likelihood = Total_likelihood_with_penetrance(table, f_new);
			change = likelihood - previous_likelihood;
			previous_likelihood = likelihood;
			// Only the size of the change matters, so a drop in likelihood counts the same as a
			// rise.
			if (change < 0.0)
				change = -change;
		}
		*f1 = f_old;
		*f2 = f_new;
		return likelihood;
	}

	public static unsafe void CreateGenotypeData()
	{
		GenotypeData = (genotype_data*)@new(24u);
	}

	public static unsafe void CreateInputFile()
	{
		InputFile = (in_file*)@new(9604u);
	}

	public static unsafe void call_newdelck(int ip, int* locus_list, int nn)
	{
	}

	public static unsafe void call_ckg_Data(int ip, genotype_data* g_Data)
	{
	}

	/// <summary>
	/// Blocks in Application.Run while a new Form1 is open, then returns 0.
	/// </summary>
	public static unsafe int WinMain(HINSTANCE__* hInstance, HINSTANCE__* hPrevInstance, sbyte* lpCmdLine, int nCmdShow)
	{
		System.Windows.Forms.Application.Run(new WFA.Form1());
		return 0;
	}

	/// <summary>
	/// Applies the model chosen by mode to the table and returns its degrees of freedom: 0 for
	/// none, 1 for dominant, 1 for recessive and 2 for genotype. Any other mode leaves the table
	/// unchanged and returns 0, the same as mode 0.
	/// </summary>
	public static unsafe int trait_inheritance_model(estimate_set* table, int mode)
	{
		int df = 0;
		switch (mode)
		{
			case 0:
			{
				no_association_model(table);
				df = 0;
				break;
			}
			case 1:
			{
				dominant_model(table);
				df = 1;
				break;
			}
			case 2:
			{
				df = 1;
				recessive_model(table);
				break;
			}
			case 3:
			{
				genotype_model(table);
				df = 2;
				break;
			}
		}
		return df;
	}

	/// <summary>
	/// Shifts out the lowest bit, giving values from 0 to 2147483647.
	/// </summary>
	public static int genrand_int31()
	{
		uint value = genrand_int32() >> 1;
		return (int)value;
	}

	/// <summary>
	/// Multiplies by 1/(2^32 - 1), so 0 maps to 0 and 4294967295 maps to exactly 1, giving the
	/// closed interval [0,1].
	/// </summary>
	public static double genrand_real1()
	{
		double value = genrand_int32() * 2.3283064370807974e-10;
		return value;
	}

	/// <summary>
	/// Multiplies by 1/2^32, giving [0,1); the largest output is 4294967295/4294967296.
	/// </summary>
	public static double genrand_real2()
	{
		double value = genrand_int32() * 2.3283064365386963e-10;
		return value;
	}

	/// <summary>
	/// Adding 0.5 before scaling by 1/2^32 keeps every result strictly inside (0,1); an input of 0
	/// maps to about 1.16e-10.
	/// </summary>
	public static double genrand_real3()
	{
		double value = (genrand_int32() + 0.5) * 2.3283064365386963e-10;
		return value;
	}

	/// <summary>
	/// Combines 27 high bits and 26 low bits into the 53-bit integer high*2^26 + low, then scales
	/// it by 1/2^53 to get a value in [0,1) with full double precision.
	/// </summary>
	public static double genrand_res53()
	{
		uint low;
		uint high = genrand_int32() >> 5;
		low = genrand_int32() >> 6;
		double value = (high * 6.7108864e+07 + low) * 1.1102230246251565e-16;
		return value;
	}

	/// <summary>
	/// Splits buf at tabs and newlines into separate strings. Each field gets its own array from
	/// OperatorNewArray, owned by the caller, and its address goes into the next 4-byte slot of
	/// sss. So sss needs one slot per field, and the slot size assumes 32-bit pointers. *inn ends
	/// with the field count, and the return value is the last field. Example: "a\tb\n" gives the
	/// fields "a" and "b" with *inn 2. Adjacent separators give empty fields, and an empty buf
	/// still yields one empty field.
	/// </summary>
	public static unsafe sbyte* splitm(sbyte* buf, int* inn, sbyte** sss)
	{
		*inn = 0;
		int end;
		int start = 0;
		sbyte* field;
		int length = (int)strlen(buf);
		while (true)
		{
			for (end = start; end < length; end++)
			{
				if (*(buf + end) == 9 || *(buf + end) == 10)
					break;
			}
			// The +1 leaves room for the terminating zero written after strncpy, which adds none
			// when it copies exactly the requested count.
			field = (sbyte*)OperatorNewArray((uint)(end - start + 1));
			strncpy(field, (sbyte*)(buf + start), (uint)(end - start));
			*(field + (end - start)) = 0;
			if (end - start > 0 && *(field + (end - start - 1)) == 10)
				*(field + (end - start - 1)) = 0;
			*(int*)((nint)sss + *inn * 4) = (int)field;
			// Skips the separator itself. Once start reaches the length the loop ends, so a
			// trailing separator adds no extra empty field.
			start = end + 1;
			*inn = *inn + 1;
			if (!(start < length))
				break;
		}
		return field;
	}

	/// <summary>
	/// Collects the distinct values among both alleles of the first tot_combi diplotypes into
	/// haplotype, in first-seen order, and sets *n to their count. Each allele is then rewritten in
	/// place as its index in haplotype, so haplotype needs room for up to 2*tot_combi values.
	/// Example: the pairs (7,3) and (3,9) give haplotype 7,3,9 with n 3, and the pairs become (0,1)
	/// and (1,2).
	/// </summary>
	public static unsafe void set_in_Estimate(int tot_combi, diplotype* locustD, int* n, uint* haplotype)
	{
		*n = 0;
		int allele;
		int slot;
		for (int i = 0; i < tot_combi; i++)
		for (allele = 0; allele < 2; allele++)
		{
			// This is a linear search, so the total cost grows with the square of the number of
			// distinct values.
			for (slot = 0; slot < *n; slot++)
			{
				if (*(int*)((nint)locustD + i * 8 + allele * 4) == *(int*)((nint)haplotype + slot * 4))
					break;
			}
			// A search that ran off the end means the value is new. It is appended, and slot, now
			// equal to the old count, is its index.
			if (slot == *n)
			{
				*(int*)((nint)haplotype + *n * 4) = *(int*)((nint)locustD + i * 8 + allele * 4);
				*n = *n + 1;
			}
			*(int*)((nint)locustD + i * 8 + allele * 4) = slot;
		}
	}

	/// <summary>
	/// A seed of 0 means the current time is used, so runs differ. Any other seed repeats the same
	/// sequence.
	/// </summary>
	public static unsafe void set_random_seed(int seed)
	{
		int value;
		if (seed != 0)
			value = seed;
		else
			value = time(null);
		init_genrand((uint)value);
	}

	/// <summary>
	/// Uses genrand_real3, so the values are never exactly 0 or 1.
	/// </summary>
	public static double random_number()
	{
		double value = genrand_real3();
		return value;
	}

	/// <summary>
	/// Heapsort over an index array: index is filled with 0 to size-1 and then permuted so that
	/// array[index[0]], array[index[1]] and so on descend. The array itself is not moved. Example:
	/// the array 3.0, 1.0, 2.0 gives the index 0, 2, 1. Equal values end up in no particular order.
	/// </summary>
	public static unsafe void hpsort_reverse_index_of_double_array(int size_t, double* array, uint* index)
	{
		uint child, position, value, lower, upper;
		uint size = (uint)size_t;
		for (position = 0u; position < size; position++)
			*(uint*)((nint)index + (nint)(position * 4u)) = position;
		// Moving the pointer back one slot lets the heap code use positions 1 to size, so a node
		// at k has its children at 2k and 2k+1.
		index = (uint*)((nint)index - 4);
		// Sizes 0 and 1 keep the identity order.
		if (size < 2u)
			return;
		// The first phase walks lower from size/2 down to 1, sifting each node down to build the
		// heap. Once lower reaches 1, the second phase swaps the root to the end, shrinks upper
		// and sifts again, finishing when one element remains.
		lower = (size >> 1) + 1u;
		upper = size;
		while (true)
		{
			if (lower > 1u)
			{
				lower--;
				value = *(uint*)((nint)index + (nint)(lower * 4u));
			}
			else
			{
				value = *(uint*)((nint)index + (nint)(upper * 4u));
				*(uint*)((nint)index + (nint)(upper * 4u)) = *(uint*)((nint)index + 4u);
				upper--;
				if (upper == 1u)
				{
					*(uint*)((nint)index + 4u) = value;
					break;
				}
			}
			position = lower;
			child = lower * 2u;
			while (child <= upper)
			{
				// Comparing with > picks the smaller child and lets smaller values rise to the
				// root. The root is moved to the end first, which yields descending order.
				if (child < upper && *(double*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u)) * 8u) > *(double*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u + 4u)) * 8u))
					child++;
				if (*(double*)((nint)array + value * 8u) > *(double*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u)) * 8u))
				{
					*(uint*)((nint)index + (nint)(position * 4u)) = *(uint*)((nint)index + (nint)(child * 4u));
					position = child;
					child *= 2u;
				}
				else
					child = upper + 1u;
			}
			*(uint*)((nint)index + (nint)(position * 4u)) = value;
		}
	}

	/// <summary>
	/// Runs the same heapsort, but with &lt; the larger value rises to the root and is placed last,
	/// so the index comes out ascending: 3.0, 1.0, 2.0 gives 1, 2, 0.
	/// </summary>
	public static unsafe void hpsort_index_of_double_array(int size_t, double* array, uint* index)
	{
		uint child, position, value, lower, upper;
		uint size = (uint)size_t;
		for (position = 0u; position < size; position++)
			*(uint*)((nint)index + (nint)(position * 4u)) = position;
		index = (uint*)((nint)index - 4);
		if (size < 2u)
			return;
		lower = (size >> 1) + 1u;
		upper = size;
		while (true)
		{
			if (lower > 1u)
			{
				lower--;
				value = *(uint*)((nint)index + (nint)(lower * 4u));
			}
			else
			{
				value = *(uint*)((nint)index + (nint)(upper * 4u));
				*(uint*)((nint)index + (nint)(upper * 4u)) = *(uint*)((nint)index + 4u);
				upper--;
				if (upper == 1u)
				{
					*(uint*)((nint)index + 4u) = value;
					break;
				}
			}
			position = lower;
			child = lower * 2u;
			while (child <= upper)
			{
				if (child < upper && *(double*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u)) * 8u) < *(double*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u + 4u)) * 8u))
					child++;
				if (*(double*)((nint)array + value * 8u) < *(double*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u)) * 8u))
				{
					*(uint*)((nint)index + (nint)(position * 4u)) = *(uint*)((nint)index + (nint)(child * 4u));
					position = child;
					child *= 2u;
				}
				else
					child = upper + 1u;
			}
			*(uint*)((nint)index + (nint)(position * 4u)) = value;
		}
	}

	/// <summary>
	/// Produces an ascending index just as hpsort_index_of_double_array does, but compares the
	/// entries as unsigned 32-bit integers.
	/// </summary>
	public static unsafe void hpsort_index_of_int_array(int size_t, uint* array, uint* index)
	{
		uint child, position, value, lower, upper;
		uint size = (uint)size_t;
		for (position = 0u; position < size; position++)
			*(uint*)((nint)index + (nint)(position * 4u)) = position;
		index = (uint*)((nint)index - 4);
		if (size < 2u)
			return;
		lower = (size >> 1) + 1u;
		upper = size;
		while (true)
		{
			if (lower > 1u)
			{
				lower--;
				value = *(uint*)((nint)index + (nint)(lower * 4u));
			}
			else
			{
				value = *(uint*)((nint)index + (nint)(upper * 4u));
				*(uint*)((nint)index + (nint)(upper * 4u)) = *(uint*)((nint)index + 4u);
				upper--;
				if (upper == 1u)
				{
					*(uint*)((nint)index + 4u) = value;
					break;
				}
			}
			position = lower;
			child = lower * 2u;
			while (child <= upper)
			{
				// The comparison is unsigned, so 0xFFFFFFFF sorts as the largest value, not as -1.
				if (child < upper && *(uint*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u)) * 4u) < *(uint*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u + 4u)) * 4u))
					child++;
				if (*(uint*)((nint)array + value * 4u) < *(uint*)((nint)array + *(uint*)((nint)index + (nint)(child * 4u)) * 4u))
				{
					*(uint*)((nint)index + (nint)(position * 4u)) = *(uint*)((nint)index + (nint)(child * 4u));
					position = child;
					child *= 2u;
				}
				else
					child = upper + 1u;
			}
			*(uint*)((nint)index + (nint)(position * 4u)) = value;
		}
	}
}
