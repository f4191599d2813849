// Stand-in for the C runtime and C++ operator new/delete: a low arena whose addresses fit
// the program's 4-byte pointer slots, ceil/floor, fopen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

internal unsafe partial class Module1
{
    [DllImport("libc", SetLastError = true)]
    private static extern IntPtr mmap(IntPtr addr, UIntPtr length, int prot, int flags, int fd, IntPtr offset);

    private const long ArenaSize = 256L << 20;
    private static byte* s_arena, s_arenaTop, s_arenaEnd;
    private static readonly Dictionary<uint, Stack<IntPtr>> s_free = new Dictionary<uint, Stack<IntPtr>>();

    /// <summary>operator new: zeroed memory below 2 GB, an 8-byte header holding the size.</summary>
    internal static void* @new(uint size)
    {
        if (s_arena == null)
        {
            IntPtr p = mmap((IntPtr)0x10000000, (UIntPtr)(ulong)ArenaSize, 3, 0x22, -1, IntPtr.Zero);
            if ((long)p == -1 || (long)p + ArenaSize > 0x7fff0000) throw new OutOfMemoryException("low arena");
            s_arena = s_arenaTop = (byte*)p; s_arenaEnd = s_arena + ArenaSize;
        }
        // Blocks come back zeroed here, reused ones included, unlike C++ operator new, whose
        // storage is uninitialised; when the arena runs out this throws OutOfMemoryException, not
        // std::bad_alloc.
        uint rounded = (size + 7) & ~7u;
        byte* block;
        if (s_free.TryGetValue(rounded, out var stack) && stack.Count > 0)
        {
            block = (byte*)stack.Pop();
            for (uint i = 0; i < rounded; i++) block[8 + i] = 0;
        }
        else
        {
            if (s_arenaTop + rounded + 8 > s_arenaEnd) throw new OutOfMemoryException("low arena");
            block = s_arenaTop; s_arenaTop += rounded + 8;
        }
        *(uint*)block = rounded;
        return block + 8;
    }

    internal static void delete(void* p)
    {
        if (p == null) return;
        byte* block = (byte*)p - 8;
        uint size = *(uint*)block;
        if (!s_free.TryGetValue(size, out var stack)) s_free[size] = stack = new Stack<IntPtr>();
        stack.Push((IntPtr)block);
    }

    internal static void delete(int p) => delete((void*)p);

    /// <summary>The operator delete that the unwind path calls.</summary>
    internal static void OperatorDelete(void* p) => delete(p);

    internal static void ___CxxCallUnwindDelDtor(delegate*<void*, void> pDtor, void* p) => pDtor(p);

    internal static double ceil(double x) => Math.Ceiling(x);

    internal static double floor(double x) => Math.Floor(x);

    internal static _iobuf* fopen(sbyte* name, sbyte* mode)
    {
        string m = new string(mode);
        FileMode fm = m.Contains("w") ? FileMode.Create : m.Contains("a") ? FileMode.OpenOrCreate : FileMode.Open;
        FileAccess fa = m.Contains("+") ? FileAccess.ReadWrite : m.Contains("r") ? FileAccess.Read : FileAccess.Write;
        FileStream fs;
        // Append mode only seeks to the end once at opening in this stub, while in C's fopen every
        // write in mode a goes to the end of the file.
        try { fs = new FileStream(new string(name), fm, fa); if (m.Contains("a")) fs.Seek(0, SeekOrigin.End); }
        catch (Exception) { return null; }
        _iobuf* f = (_iobuf*)@new(16);
        *(int*)f = (int)GCHandle.ToIntPtr(GCHandle.Alloc(fs));
        return f;
    }

    /// <summary>CString stand-in: stores TEXT in a new ANSI buffer, freeing the old one.</summary>
    internal static void AfxSetString(ATL.CString* s, string text)
    {
        delete(*(int*)s);
        *(int*)s = (int)AfxAnsi(text);
    }

    internal static string AfxGetString(ATL.CString* s) => *(int*)s == 0 ? "" : new string((sbyte*)*(int*)s);

    /// <summary>An ANSI copy of TEXT in the arena, for string lParams.</summary>
    internal static sbyte* AfxAnsi(string text)
    {
        byte[] b = Encoding.Default.GetBytes(text ?? "");
        byte* buf = (byte*)@new((uint)b.Length + 1);
        Marshal.Copy(b, 0, (IntPtr)buf, b.Length);
        return (sbyte*)buf;
    }
}
