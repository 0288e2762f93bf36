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
	public static void* malloc(uint bytes)
	{
		uint size = (bytes + 15u) & ~15u;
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

	public static void free(void* block)
	{
		if (block == null)
			return;
		uint size = *(uint*)((byte*)block - 8);
		lock (freeBlocks)
		{
			if (!freeBlocks.TryGetValue(size, out var blocks))
				freeBlocks[size] = blocks = new Stack<IntPtr>();
			blocks.Push((IntPtr)block);
		}
	}

	public static void* @new(uint size) => malloc(size);
	public static void delete(void* block) => free(block);
	public static void* OperatorNewArray(uint size) => malloc(size);
	public static void OperatorDelete(void* block) => free(block);

	public static void* memset(void* destination, int value, uint count)
	{
		for (uint i = 0; i < count; i++)
			((byte*)destination)[i] = (byte)value;
		return destination;
	}

	public static void* memcpy(void* destination, void* source, uint count) => memmove(destination, source, count);

	public static void* memmove(void* destination, void* source, uint count)
	{
		byte* to = (byte*)destination, from = (byte*)source;
		if (to < from)
			for (uint i = 0; i < count; i++)
				to[i] = from[i];
		else
			for (uint i = count; i > 0; i--)
				to[i - 1] = from[i - 1];
		return destination;
	}

	public static uint strlen(sbyte* text)
	{
		uint length = 0;
		while (text[length] != 0)
			length++;
		return length;
	}

	// As in C: at most count characters, padded with zeros after the source's end.
	public static sbyte* strncpy(sbyte* destination, sbyte* source, uint count)
	{
		uint i = 0;
		for (; i < count && source[i] != 0; i++)
			destination[i] = source[i];
		for (; i < count; i++)
			destination[i] = 0;
		return destination;
	}

	public static double sqrt(double x) => Math.Sqrt(x);
	public static double exp(double x) => Math.Exp(x);
	public static double log(double x) => Math.Log(x);
	public static double log10(double x) => Math.Log10(x);
	public static double fabs(double x) => Math.Abs(x);
	public static void exit(int status) => Environment.Exit(status);

	public static int time(int* timer)
	{
		int now = (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		if (timer != null)
			*timer = now;
		return now;
	}

	public static _iobuf* fopen(sbyte* path, sbyte* mode) => libc_fopen(path, mode);
	public static sbyte* fgets(sbyte* buffer, int count, _iobuf* file) => libc_fgets(buffer, count, file);
	public static int fclose(_iobuf* file) => libc_fclose(file);

	public static void ThrowOutOfRange(std._String_base* owner) => throw new ArgumentOutOfRangeException(null, "invalid string position");
	public static void ThrowLengthError(std._String_base* owner) => throw new ArgumentException("string too long");

	// The lock kind is kept in the _Lockit itself, so the destructor knows which lock to leave.
	public static std._Lockit* LockitConstruct(std._Lockit* lockit, int kind)
	{
		*(int*)lockit = kind;
		System.Threading.Monitor.Enter(locks[kind]);
		return lockit;
	}

	public static void LockitDestruct(std._Lockit* lockit) => System.Threading.Monitor.Exit(locks[*(int*)lockit]);

	// An NT-family version (5.1, build 2600): the high bit, set on Windows 9x, is clear.
	public static uint GetVersion() => 0x0A280105u;

	public static int InterlockedExchange(int* target, int value) => System.Threading.Interlocked.Exchange(ref *target, value);

	public static uint GetLastError() => lastError;

	public static int lstrlenW(ushort* text)
	{
		int length = 0;
		if (text != null)
			while (text[length] != 0)
				length++;
		return length;
	}

	// Code pages 0 (CP_ACP) and 3 (CP_THREAD_ACP) mean the ANSI page, here Encoding.Default.
	public static int WideCharToMultiByte(uint codePage, uint flags, ushort* wide, int wideLength, sbyte* bytes, int byteCount, sbyte* defaultChar, int* usedDefaultChar)
	{
		Encoding encoding = codePage == 0u || codePage == 3u ? Encoding.Default : Encoding.GetEncoding((int)codePage);
		int length = wideLength == -1 ? lstrlenW(wide) + 1 : wideLength;
		int needed = encoding.GetByteCount((char*)wide, length);
		if (byteCount == 0)
			return needed;
		if (needed > byteCount)
		{
			lastError = 122u;
			return 0;
		}
		return encoding.GetBytes((char*)wide, length, (byte*)bytes, byteCount);
	}

	public static void RaiseException(uint code, uint flags, uint argumentCount, uint* arguments) => throw new ExternalException("exception 0x" + code.ToString("X8"), (int)code);

	public static void DeleteCriticalSection(_RTL_CRITICAL_SECTION* section) { }

	// No window class is registered through these stand-ins, so there is none to unregister.
	public static int UnregisterClassA(sbyte* className, HINSTANCE__* instance)
	{
		lastError = 1411u;
		return 0;
	}

	public static void AtlTraceVA(uint module, sbyte* fileName, int line, uint category, uint level, sbyte* format, sbyte* args)
	{
		System.Diagnostics.Trace.WriteLine(new string(fileName) + "(" + line + "): " + new string(format));
	}

	public static uint SysStringByteLen(ushort* bstr) => bstr == null ? 0u : *(uint*)((byte*)bstr - 4);

	// A BSTR is its byte length, the bytes and two zero bytes; it points just past the length.
	public static ushort* SysAllocStringByteLen(sbyte* source, uint length)
	{
		byte* block = (byte*)malloc(length + 6u);
		*(uint*)block = length;
		if (source != null)
			memcpy(block + 4, source, length);
		block[4 + length] = 0;
		block[5 + length] = 0;
		return (ushort*)(block + 4);
	}

	// Scalars are copied as they are and a BSTR gets its own copy; other types can't be copied.
	public static int VariantCopy(tagVARIANT* destination, tagVARIANT* source)
	{
		ushort type = *(ushort*)source;
		if (type > 23 || type == 9 || type == 12 || type == 13 || type == 15)
			return unchecked((int)0x80020008);
		memcpy(destination, source, 16u);
		if (type == 8)
		{
			ushort* text = (ushort*)*(int*)((byte*)source + 8);
			if (text != null)
				*(int*)((byte*)destination + 8) = (int)SysAllocStringByteLen((sbyte*)text, SysStringByteLen(text));
		}
		return 0;
	}
}
