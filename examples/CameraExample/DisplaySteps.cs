/*
 * Turns one Mono8 frame into output in outDir through HRDisplay. For each file the length is asked
 * for first, then a buffer of that many bytes is filled and saved. After that the frame is shown
 * in a window half its size. Run disposes the display it is given, but the raw frame stays the
 * caller's to free.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;

/// <summary>
/// HRDisplay's part of the host: a BMP and a turned DIB of a Mono8 frame, and the frame shown in a
/// window of the gdi stand-in, which writes the window's surface into outDir.
/// </summary>
static class DisplaySteps
{
    [DllImport("user32.dll")]
    static extern IntPtr CreateMemoryWindow(int width, int height);

    [DllImport("libc.so.6")]
    static extern int setenv(string name, string value, int overwrite);

    /// <summary>
    /// Takes ownership of data, an AllocHGlobal block of size bytes: it is copied out, written
    /// whole to path and freed, so no caller may use it afterwards.
    /// </summary>
    static void Save(IntPtr data, int size, string path)
    {
        var bytes = new byte[size];
        Marshal.Copy(data, bytes, 0, size);
        File.WriteAllBytes(path, bytes);
        Marshal.FreeHGlobal(data);
        Console.WriteLine($"  wrote {path}");
    }

    public static void Run(ZENREREX.HRDisplay display, IntPtr raw, int len, int width, int height, string outDir)
    {
        int nBmp = display.BmpEncodeLen(width, height, false);
        Console.WriteLine($"BmpEncodeLen({width}, {height}, false) = {nBmp}");
        IntPtr bmp = Marshal.AllocHGlobal(nBmp);
        display.CreateBmpFromMono8(raw, len, width, height, bmp, nBmp);
        Save(bmp, nBmp, Path.Combine(outDir, "frame.bmp"));

        int nDib = display.RotateRawToDIBLen(width, height, 30);
        Console.WriteLine($"RotateRawToDIBLen({width}, {height}, 30) = {nDib}");
        IntPtr dib = Marshal.AllocHGlobal(nDib);
        display.RotateRawToDIB(raw, width, height, 30, dib);
        Save(dib, nDib, Path.Combine(outDir, "frame_rotated30.dib"));

        // Overwrite flag 1 replaces any earlier GDI_WINDOW_DIR value.
        setenv("GDI_WINDOW_DIR", Path.GetFullPath(outDir), 1);
        // Integer halves: a 640x480 frame gives a 320x240 window.
        IntPtr wnd = CreateMemoryWindow(width / 2, height / 2);
        Console.WriteLine($"CreateMemoryWindow({width / 2}, {height / 2}) = 0x{wnd:x}");
        display.Mono8Display(raw, len, width, height, wnd);
        Console.WriteLine($"Mono8Display(..., window): {string.Join(", ", Directory.GetFiles(outDir, "window*.bmp"))}");
        display.Dispose();
    }
}
