// Stand-in for the native runtime the C++ linker bound Module's externs to: the CRT, the C++
// runtime and the Win32/OLE calls that the code makes. tools/link points each bodiless extern of
// Module at the method of the same name and parameter types here. Pointers live in 4-byte int
// slots, so every block comes from one arena that lies below 2 GB.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;

internal static unsafe class Native
{
	static byte* arenaTop, arenaEnd;
	static readonly Dictionary<uint, Stack<IntPtr>> freeBlocks = new Dictionary<uint, Stack<IntPtr>>();
	static readonly object[] locks = { new object(), new object(), new object(), new object(), new object(), new object(), new object(), new object() };
	static uint lastError;

	[DllImport("libc", EntryPoint = "mmap")] static extern IntPtr libc_mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);
	[DllImport("libc", EntryPoint = "fopen")] static extern _iobuf* libc_fopen(sbyte* path, sbyte* mode);
	[DllImport("libc", EntryPoint = "fgets")] static extern sbyte* libc_fgets(sbyte* buffer, int count, _iobuf* file);
	[DllImport("libc", EntryPoint = "fclose")] static extern int libc_fclose(_iobuf* file);

	// Blocks are rounded to 16 bytes and carry their size in the 8 bytes before them; freed blocks
	// go to a list of their size and are handed out again first.
	public static void* malloc(uint p0)
	{
		uint size = (p0 + 15u) & ~15u;
		lock (freeBlocks)
		{
			if (freeBlocks.TryGetValue(size, out var blocks) && blocks.Count > 0)
				return (void*)blocks.Pop();
			if (arenaTop == null)
			{
				// 640 MB from 256 MB up, below where Mono keeps its own low mappings.
				const long length = 0x28000000;
				byte* start = (byte*)libc_mmap((IntPtr)0x10000000, (UIntPtr)length, 3, 0x4022, -1, IntPtr.Zero);
				if ((long)start == -1 || (long)start + length > 0x80000000L)
					throw new OutOfMemoryException("no memory below 2 GB");
				arenaTop = start;
				arenaEnd = start + length;
			}
			if (arenaTop + 8 + size > arenaEnd)
				throw new OutOfMemoryException();
			byte* block = arenaTop + 8;
			arenaTop = block + size;
			*(uint*)(block - 8) = size;
			return block;
		}
	}

	public static void free(void* p0)
	{
		if (p0 == null)
			return;
		uint size = *(uint*)((byte*)p0 - 8);
		lock (freeBlocks)
		{
			if (!freeBlocks.TryGetValue(size, out var blocks))
				freeBlocks[size] = blocks = new Stack<IntPtr>();
			blocks.Push((IntPtr)p0);
		}
	}

	public static void* @new(uint p0) => malloc(p0);
	public static void delete(void* p0) => free(p0);
	public static void* OperatorNewArray(uint p0) => malloc(p0);
	public static void OperatorDelete(void* p0) => free(p0);

	public static void* memset(void* p0, int p1, uint p2)
	{
		for (uint i = 0; i < p2; i++)
			((byte*)p0)[i] = (byte)p1;
		return p0;
	}

	public static void* memcpy(void* p0, void* p1, uint p2) => memmove(p0, p1, p2);

	public static void* memmove(void* p0, void* p1, uint p2)
	{
		byte* to = (byte*)p0, from = (byte*)p1;
		if (to < from)
			for (uint i = 0; i < p2; i++)
				to[i] = from[i];
		else
			for (uint i = p2; i > 0; i--)
				to[i - 1] = from[i - 1];
		return p0;
	}

	public static uint strlen(sbyte* p0)
	{
		uint length = 0;
		while (p0[length] != 0)
			length++;
		return length;
	}

	// As in C: at most p2 characters, padded with zeros after the source's end.
	public static sbyte* strncpy(sbyte* p0, sbyte* p1, uint p2)
	{
		uint i = 0;
		for (; i < p2 && p1[i] != 0; i++)
			p0[i] = p1[i];
		for (; i < p2; i++)
			p0[i] = 0;
		return p0;
	}

	public static double sqrt(double p0) => Math.Sqrt(p0);
	public static double exp(double p0) => Math.Exp(p0);
	public static double log(double p0) => Math.Log(p0);
	public static double log10(double p0) => Math.Log10(p0);
	public static double fabs(double p0) => Math.Abs(p0);
	public static void exit(int p0) => Environment.Exit(p0);

	public static int time(int* p0)
	{
		int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		if (p0 != null)
			*p0 = now;
		return now;
	}

	public static _iobuf* fopen(sbyte* p0, sbyte* p1) => libc_fopen(p0, p1);
	public static sbyte* fgets(sbyte* p0, int p1, _iobuf* p2) => libc_fgets(p0, p1, p2);
	public static int fclose(_iobuf* p0) => libc_fclose(p0);

	public static void ThrowOutOfRange(std._String_base* p0) => throw new ArgumentOutOfRangeException(null, "invalid string position");
	public static void ThrowLengthError(std._String_base* p0) => throw new ArgumentException("string too long");

	// The lock kind is kept in the _Lockit itself, so the destructor knows which lock to leave.
	public static std._Lockit* LockitConstruct(std._Lockit* p0, int p1)
	{
		*(int*)p0 = p1;
		System.Threading.Monitor.Enter(locks[p1]);
		return p0;
	}

	public static void LockitDestruct(std._Lockit* p0) => System.Threading.Monitor.Exit(locks[*(int*)p0]);

	// An NT-family version (5.1, build 2600): the high bit, set on Windows 9x, is clear.
	public static uint GetVersion() => 0x0A280105u;

	public static int InterlockedExchange(int* p0, int p1) => System.Threading.Interlocked.Exchange(ref *p0, p1);

	public static uint GetLastError() => lastError;

	public static int lstrlenW(ushort* p0)
	{
		int length = 0;
		if (p0 != null)
			while (p0[length] != 0)
				length++;
		return length;
	}

	// Code pages 0 (CP_ACP) and 3 (CP_THREAD_ACP) mean the ANSI page, here Encoding.Default.
	public static int WideCharToMultiByte(uint p0, uint p1, ushort* p2, int p3, sbyte* p4, int p5, sbyte* p6, int* p7)
	{
		Encoding encoding = p0 == 0u || p0 == 3u ? Encoding.Default : Encoding.GetEncoding((int)p0);
		int length = p3 == -1 ? lstrlenW(p2) + 1 : p3;
		int needed = encoding.GetByteCount((char*)p2, length);
		if (p5 == 0)
			return needed;
		if (needed > p5)
		{
			lastError = 122u;
			return 0;
		}
		return encoding.GetBytes((char*)p2, length, (byte*)p4, p5);
	}

	public static void RaiseException(uint p0, uint p1, uint p2, uint* p3) => throw new ExternalException("exception 0x" + p0.ToString("X8"), (int)p0);

	public static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* p0) { }

	// No window class is registered through these stand-ins, so there is none to unregister.
	public static int UnregisterClassA(sbyte* p0, HINSTANCE__* p1)
	{
		lastError = 1411u;
		return 0;
	}

	public static void AtlTraceVA(uint p0, sbyte* p1, int p2, uint p3, uint p4, sbyte* p5, sbyte* p6)
	{
		System.Diagnostics.Trace.WriteLine(new string(p1) + "(" + p2 + "): " + new string(p5));
	}

	public static uint SysStringByteLen(ushort* p0) => p0 == null ? 0u : *(uint*)((byte*)p0 - 4);

	// A BSTR is its byte length, the bytes and two zero bytes; it points just past the length.
	public static ushort* SysAllocStringByteLen(sbyte* p0, uint p1)
	{
		byte* block = (byte*)malloc(p1 + 6u);
		*(uint*)block = p1;
		if (p0 != null)
			memcpy(block + 4, p0, p1);
		block[4 + p1] = 0;
		block[5 + p1] = 0;
		return (ushort*)(block + 4);
	}

	// Scalars are copied as they are and a BSTR gets its own copy; other types can't be copied.
	public static int VariantCopy(tagVARIANT* p0, tagVARIANT* p1)
	{
		ushort type = *(ushort*)p1;
		if (type > 23 || type == 9 || type == 12 || type == 13 || type == 15)
			return unchecked((int)0x80020008);
		memcpy(p0, p1, 16u);
		if (type == 8)
		{
			ushort* text = (ushort*)*(int*)((byte*)p1 + 8);
			if (text != null)
				*(int*)((byte*)p0 + 8) = (int)SysAllocStringByteLen((sbyte*)text, SysStringByteLen(text));
		}
		return 0;
	}
}
