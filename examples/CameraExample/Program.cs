// Does a COM host's part with ZENREREX: find and open a camera, set and read parameters, grab by raw
// callback, frame callback, polling and software trigger, save and restore a user set, display a frame.
// usage: CameraExample <channel> <frames> <exposureUs> <frameRate> <brightness> <outDir>
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using ZENREREX;

// All six arguments are required; with fewer the run ends with exit code 1 before any device is
// touched.
if (args.Length < 6)
{
    Console.WriteLine("usage: CameraExample <channel> <frames> <exposureUs> <frameRate> <brightness> <outDir>");
    return 1;
}
// Only the two doubles use the invariant culture, so 0.5 parses the same in every locale. The ints
// use the current culture, and any malformed argument throws.
var inv = CultureInfo.InvariantCulture;
int channel = int.Parse(args[0]), frames = int.Parse(args[1]), brightness = int.Parse(args[4]);
double exposure = double.Parse(args[2], inv), rate = double.Parse(args[3], inv);
string outDir = args[5];
Directory.CreateDirectory(outDir);

var enumerator = new HREnumerator();
Console.WriteLine($"EnumDevice() = {enumerator.EnumDevice()}");
HRCamera cam = enumerator.GetDeviceByChannel(channel);
Console.WriteLine($"GetDeviceByChannel({channel}) = {(cam == null ? "null" : "HRCamera")}");
if (cam == null)
    return 1;

cam.Open(true);
Console.WriteLine($"Open(true): IsOpen = {cam.IsOpen}, ImagePixelFormat = {cam.ImagePixelFormat}, DeviceSerialNumber = {cam.DeviceSerialNumber}");
Console.WriteLine($"ImagePixelFormatList = {cam.ImagePixelFormatList}  AcquisitionModeList = {cam.AcquisitionModeList}");
cam.ExposureTime = exposure;
cam.AcquisitionFrameRateEnable = true;
cam.FrameRate = rate;
cam.Brightness = brightness;
Console.WriteLine($"set ExposureTime = {exposure}, FrameRate = {rate}, Brightness = {brightness}; read back: ExposureTime = {cam.ExposureTime}, " +
    $"FrameRate = {cam.FrameRate}, Brightness = {cam.Brightness}, ResultingFrameRateAbs = {cam.ResultingFrameRateAbs}, " +
    $"ImageWidth = {cam.ImageWidth}, ImageHeight = {cam.ImageHeight}");

// Raw callback, passed as a native host would: a function pointer and an argument.
int n = 0, width = 0, height = 0;
// mono, width and height keep the first raw frame for the display step at the end. The bytes are
// copied out of the native buffer that data points to.
byte[] mono = null;
var done = new ManualResetEventSlim();
// Interlocked.Increment gives each call its own index even if calls overlap. With frames = 3,
// calls 1 to 3 print, call 3 sets done, and later calls return at once.
GrabbedDelegate onRaw = (param, data, len, w, h) =>
{
    int i = Interlocked.Increment(ref n);
    if (i > frames)
        return;
    Console.WriteLine($"  raw callback {i}: param = {param}, len = {len}, {w}x{h}, first byte = {Marshal.ReadByte(data)}");
    if (mono == null)
    {
        mono = new byte[len];
        Marshal.Copy(data, mono, 0, len);
        (width, height) = (w, h);
    }
    if (i == frames)
        done.Set();
};
// Only the function pointer reaches native code, so the delegate must stay reachable; the
// GC.KeepAlive calls below hold both delegates until both grabs are stopped. The 7 comes back to
// the callback as param.
cam.StartGrabbing(Marshal.GetFunctionPointerForDelegate(onRaw), (IntPtr)7, true);
Console.WriteLine($"StartGrabbing(raw callback, 7, true): IsGrabbing = {cam.IsGrabbing}");
// Returns after the last counted frame or after 10 s, whichever comes first. The result is not
// checked, so the run goes on either way.
done.Wait(10000);
cam.StopGrabbing(true);
Console.WriteLine($"StopGrabbing(true): IsGrabbing = {cam.IsGrabbing}");

// Frame-object callback.
n = 0;
// Reset together with n so the frame run counts from 1 again and waits for its own last frame.
done.Reset();
GrabbedDelegateFrame onFrame = (param, f) =>
{
    int i = Interlocked.Increment(ref n);
    if (i > frames)
        return;
    Console.WriteLine($"  frame callback {i}: {f.Width}x{f.Height}, ImageSize = {f.ImageSize}, PixelFmt = 0x{f.PixelFmt:X8}, " +
        $"BlockID = {f.BlockID}, TimeStamp = {f.TimeStamp}, padding = {f.ImagePaddingX},{f.ImagePaddingY}");
    if (i == frames)
        done.Set();
};
cam.StartGrabbingEx(Marshal.GetFunctionPointerForDelegate(onFrame), IntPtr.Zero, true);
Console.WriteLine($"StartGrabbingEx(frame callback, 0, true): IsGrabbing = {cam.IsGrabbing}");
done.Wait(10000);
cam.StopGrabbing(true);
Console.WriteLine($"StopGrabbing(true): IsGrabbing = {cam.IsGrabbing}");
GC.KeepAlive(onRaw);
GC.KeepAlive(onFrame);

// Polling with GetFrame.
IntPtr buf = Marshal.AllocHGlobal(cam.ImageWidth * cam.ImageHeight), pFmt = Marshal.AllocHGlobal(4);
// buf above holds one byte per pixel of the current size (1280x1024 gives 1,310,720 bytes) and
// pFmt one 32-bit format code. pId and pTs give GetFrame 32 bytes each for ANSI text.
IntPtr pId = Marshal.AllocHGlobal(32), pTs = Marshal.AllocHGlobal(32);
string Poll(int timeout)
{
    int size = 0, w = 0, h = 0, px = 0, py = 0;
    // Zeroing both text buffers before each call keeps an earlier frame's BlockID and TimeStamp
    // from showing. It also leaves a terminating zero for PtrToStringAnsi if shorter text is
    // written.
    Marshal.Copy(new byte[32], 0, pId, 32);
    Marshal.Copy(new byte[32], 0, pTs, 32);
    bool got = cam.GetFrame(buf, ref size, ref w, ref h, ref px, ref py, pFmt, pId, pTs, timeout);
    return got ? $"true, {w}x{h}, size = {size}, PixelFmt = 0x{Marshal.ReadInt32(pFmt):X8}, BlockID = {Marshal.PtrToStringAnsi(pId)}, " +
        $"TimeStamp = {Marshal.PtrToStringAnsi(pTs)}" : "false";
}
cam.StartGrabbing(IntPtr.Zero, IntPtr.Zero, true);
Console.WriteLine($"StartGrabbing(0, 0, true): IsGrabbing = {cam.IsGrabbing}");
for (int i = 1; i <= frames; i++)
    Console.WriteLine($"  GetFrame(1000) = {Poll(1000)}");
cam.StopGrabbing(true);

// Software trigger.
cam.OpenSoftwareTrigger();
Console.WriteLine($"OpenSoftwareTrigger(): IsTriggerOn = {cam.IsTriggerOn}, TriggerMode = {cam.TriggerMode}, TriggerSource = {cam.TriggerSource}");
cam.StartGrabbing(IntPtr.Zero, IntPtr.Zero, true);
Console.WriteLine($"  GetFrame(200) before a trigger = {Poll(200)}");
cam.ExecuteSoftwareTrigger();
Console.WriteLine($"  ExecuteSoftwareTrigger(); GetFrame(1000) = {Poll(1000)}");
Console.WriteLine($"  TriggerSoftware() = {cam.TriggerSoftware()}; GetFrame(1000) = {Poll(1000)}");
cam.StopGrabbing(true);
cam.CloseTrigger();
Console.WriteLine($"CloseTrigger(): IsTriggerOn = {cam.IsTriggerOn}");

// User set: save, change, select, restore.
Console.WriteLine($"SaveConfig(1) = {cam.SaveConfig(1)} with Brightness = {cam.Brightness}");
// Integer half of the argument, e.g. 75 becomes 37, so it differs from the value saved in set 1
// unless brightness is 0.
cam.Brightness = brightness / 2;
Console.WriteLine($"Brightness = {brightness / 2}: reads {cam.Brightness}");
// Selecting set 1 after the change shows whether it loads the saved brightness. The brightness is
// then changed again before RestoreConfig, so its read-back can be compared with the saved value.
cam.CurrentConfig = 1;
Console.WriteLine($"CurrentConfig = 1: CurrentConfig = {cam.CurrentConfig}, Brightness = {cam.Brightness}");
cam.Brightness = brightness / 2;
Console.WriteLine($"Brightness = {brightness / 2}; RestoreConfig() = {cam.RestoreConfig()}, Brightness = {cam.Brightness}");

// Display the first raw-callback frame (Mono8).
IntPtr raw = Marshal.AllocHGlobal(mono.Length);
// DisplaySteps takes a native pointer, so the managed copy of the first raw frame goes into native
// memory, freed with the other buffers at the end.
Marshal.Copy(mono, 0, raw, mono.Length);
Console.WriteLine($"Mono8 frame for HRDisplay: {width}x{height}, {mono.Length} bytes");
DisplaySteps.Run(new HRDisplay(), raw, mono.Length, width, height, outDir);

cam.Close(true);
Console.WriteLine($"Close(true): IsOpen = {cam.IsOpen}");
cam.Dispose();
Console.WriteLine("Dispose()");
// The native buffers are freed only after the camera is closed and disposed.
foreach (IntPtr p in new[] { buf, pFmt, pId, pTs, raw })
    Marshal.FreeHGlobal(p);
return 0;
