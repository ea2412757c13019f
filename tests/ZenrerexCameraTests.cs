using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Xunit;
using ZENREREX;

public class ZenrerexCameraTests
{
    /// <summary>
    /// Channel 0 is the first enumerated device, opened with Open(true) before it is returned.
    /// </summary>
    static HRCamera OpenCamera()
    {
        HRCamera cam = new HREnumerator().GetDeviceByChannel(0);
        cam.Open(true);
        return cam;
    }

    /// <summary>
    /// Copies one frame into fresh unmanaged buffers and returns GetFrame's result, with the block
    /// ID parsed from the ID buffer; the raw buffer holds one 640x480 one-byte-per-pixel frame.
    /// </summary>
    static bool Poll(HRCamera cam, int timeout, out int size, out ulong blockId)
    {
        int w = 0, h = 0, px = 0, py = 0;
        size = 0;
        IntPtr raw = Marshal.AllocHGlobal(640 * 480), fmt = Marshal.AllocHGlobal(4), id = Marshal.AllocHGlobal(32), ts = Marshal.AllocHGlobal(32);
        try
        {
            // The ID buffer is zeroed so that PtrToStringAnsi finds a terminator even when
            // GetFrame writes nothing.
            Marshal.Copy(new byte[32], 0, id, 32);
            bool got = cam.GetFrame(raw, ref size, ref w, ref h, ref px, ref py, fmt, id, ts, timeout);
            // On a timeout or an unparsable ID, TryParse leaves blockId at 0.
            ulong.TryParse(Marshal.PtrToStringAnsi(id), out blockId);
            return got;
        }
        finally
        {
            foreach (IntPtr p in new[] { raw, fmt, id, ts })
                Marshal.FreeHGlobal(p);
        }
    }

    /// <summary>
    /// Polls up to 200 times at 10 ms, about two seconds, and returns silently if the condition
    /// never holds.
    /// </summary>
    static void WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 200 && !done(); i++)
            Thread.Sleep(10);
    }

    [Fact]
    public void Enumerator_FindsCamerasByChannelKeyAndIp_NullWhenNone()
    {
        HREnumerator e = new HREnumerator();
        // Channels 0 and 1 exist and channel 2 does not, so lookups past the count return null
        // rather than throwing.
        Assert.Equal(2, e.EnumDevice());
        Assert.NotNull(e.GetDeviceByChannel(1));
        Assert.Null(e.GetDeviceByChannel(2));
        Assert.NotNull(e.GetDeviceByKey("Sim:GE0001"));
        Assert.Null(e.GetDeviceByKey("none"));
        // The key and the IP address both resolve to the device whose serial is GE0001.
        HRCamera cam = e.GetDeviceByGigeIP("127.0.0.1");
        cam.Open(true);
        Assert.Equal("GE0001", cam.DeviceSerialNumber);
        Assert.Null(e.GetDeviceByGigeIP("127.0.0.2"));
    }

    [Fact]
    public void Open_SetsMono8_Close_ClosesIt()
    {
        HRCamera cam = new HREnumerator().GetDeviceByChannel(0);
        Assert.False(cam.IsOpen);
        cam.Open(true);
        Assert.True(cam.IsOpen);
        Assert.Equal("Mono8", cam.ImagePixelFormat);
        cam.Close(true);
        Assert.False(cam.IsOpen);
        // Close(false) while grabbing stops the stream before closing: reopened, the camera gets each frame once
        var ids = new List<string>();
        // Frames are collected under a lock because the callback runs on another thread.
        GrabbedDelegateFrame d = (param, frame) => { lock (ids) ids.Add(frame.BlockID); };
        for (int i = 0; i < 8; i++)
        {
            cam.Open(true);
            lock (ids) ids.Clear();
            cam.StartGrabbingEx(Marshal.GetFunctionPointerForDelegate(d), IntPtr.Zero, true);
            WaitFor(() => { lock (ids) return ids.Count >= 2; });
            // A repeated BlockID in one run would mean a frame was delivered twice after the
            // reopen.
            lock (ids) Assert.Equal(ids.Count, ids.Distinct().Count());
            cam.Close(false);
            // Close(false) may finish asynchronously, so the loop waits for IsOpen to drop before
            // reopening.
            WaitFor(() => !cam.IsOpen);
            Thread.Sleep(20);
        }
        GC.KeepAlive(d);
    }

    [Fact]
    public void RawCallback_GetsMovingFramesWithItsArgument_UntilStopped()
    {
        HRCamera cam = OpenCamera();
        var frames = new List<(IntPtr param, int len, int w, int h, byte first)>();
        // Only the first pixel byte is read, because the data pointer is valid only during the
        // callback.
        GrabbedDelegate d = (param, data, len, w, h) => { lock (frames) frames.Add((param, len, w, h, Marshal.ReadByte(data))); };
        cam.StartGrabbing(Marshal.GetFunctionPointerForDelegate(d), (IntPtr)42, true);
        WaitFor(() => { lock (frames) return frames.Count >= 3; });
        Assert.True(cam.IsGrabbing);
        cam.StopGrabbing(true);
        Assert.False(cam.IsGrabbing);
        // Once StopGrabbing(true) returns, no callback may arrive, so the count must stay
        // unchanged through the 50 ms pause.
        int n = frames.Count;
        Thread.Sleep(50);
        Assert.Equal(n, frames.Count);
        Assert.All(frames, f => Assert.Equal(((IntPtr)42, 640 * 480, 640, 480), (f.param, f.len, f.w, f.h)));
        // Differing first bytes show that the simulated image changes from frame to frame.
        Assert.NotEqual(frames[0].first, frames[1].first);
        GC.KeepAlive(d);
    }

    [Fact]
    public void FrameCallback_GetsHRFramesInOrder()
    {
        HRCamera cam = OpenCamera();
        // Only the width changes, so each frame is 320x480 with an ImageSize of 320 * 480 bytes.
        cam.ImageWidth = 320;
        var frames = new List<HRFrame>();
        GrabbedDelegateFrame d = (param, frame) => { lock (frames) frames.Add(frame); };
        cam.StartGrabbingEx(Marshal.GetFunctionPointerForDelegate(d), IntPtr.Zero, true);
        WaitFor(() => { lock (frames) return frames.Count >= 2; });
        cam.StopGrabbing(true);
        HRFrame a = frames[0], b = frames[1];
        Assert.Equal((320, 480, 320 * 480, 0x01080001, 0, 0), (a.Width, a.Height, a.ImageSize, a.PixelFmt, a.ImagePaddingX, a.ImagePaddingY));
        Assert.NotEqual(IntPtr.Zero, a.Image);
        // Consecutive frames carry BlockIDs that differ by exactly 1 and timestamps that rise.
        Assert.Equal(ulong.Parse(a.BlockID) + 1, ulong.Parse(b.BlockID));
        Assert.True(ulong.Parse(b.TimeStamp) > ulong.Parse(a.TimeStamp));
        GC.KeepAlive(d);
    }

    [Fact]
    public void Polling_GetFrameCopiesAFrame_FalseOnTimeout()
    {
        HRCamera cam = OpenCamera();
        cam.AcquisitionMode = "SingleFrame";
        cam.StartGrabbing(IntPtr.Zero, IntPtr.Zero, true);
        Assert.True(Poll(cam, 1000, out int size, out ulong id));
        // In SingleFrame mode the first frame has block ID 1, and no second frame follows, so the
        // next poll times out.
        Assert.Equal((640 * 480, 1UL), (size, id));
        Assert.False(Poll(cam, 200, out _, out _));
        cam.Close(true);
    }

    [Fact]
    public void Triggers_SoftwareGivesOneFramePerTrigger_LineNone_CloseFreeRuns()
    {
        HRCamera cam = OpenCamera();
        cam.OpenSoftwareTrigger();
        Assert.True(cam.IsTriggerOn);
        Assert.Equal("Software", cam.TriggerSource);
        cam.StartGrabbing(IntPtr.Zero, IntPtr.Zero, true);
        // With the trigger on, no frame arrives until one is triggered.
        Assert.False(Poll(cam, 200, out _, out _));
        cam.ExecuteSoftwareTrigger();
        Assert.True(Poll(cam, 1000, out _, out _));
        // TriggerSoftware is a second way to fire the trigger, and it reports success.
        Assert.True(cam.TriggerSoftware());
        Assert.True(Poll(cam, 1000, out _, out _));
        cam.OpenLineTrigger();
        Assert.Equal("Line1", cam.TriggerSource);
        cam.ExecuteSoftwareTrigger();
        // Once the source is Line1, a software trigger produces nothing.
        Assert.False(Poll(cam, 200, out _, out _));
        cam.CloseTrigger();
        Assert.False(cam.IsTriggerOn);
        // After CloseTrigger, the camera runs freely and frames arrive without a trigger.
        Assert.True(Poll(cam, 1000, out _, out _));
        cam.Close(true);
    }

    [Fact]
    public void StreamSettings_BufferCountBoundsQueuedFrames_InterPacketTimeoutFalseWhileClosed()
    {
        HRCamera cam = new HREnumerator().GetDeviceByChannel(0);
        // Before Open the setter returns false instead of throwing.
        Assert.False(cam.setInterPacketTimeout(100));
        cam.Open(true);
        Assert.True(cam.setInterPacketTimeout(100));
        cam.SetBufferCount(2);
        cam.OpenSoftwareTrigger();
        cam.StartGrabbing(IntPtr.Zero, IntPtr.Zero, true);
        // Five triggers with a buffer count of 2 leave only two frames queued; a zero-timeout poll
        // drains them and then fails.
        for (int i = 0; i < 5; i++)
            cam.ExecuteSoftwareTrigger();
        Thread.Sleep(300);
        int n = 0;
        while (Poll(cam, 0, out _, out _))
            n++;
        Assert.Equal(2, n);
        cam.Close(true);
    }

    [Fact]
    public void Parameters_ReadEveryProperty_WriteEachKind_RefuseOutOfRangeAndReadOnly()
    {
        HRCamera cam = OpenCamera();
        // Reading every property must not throw, and each property named XList is a
        // comma-separated list that contains X's current value; p.Name[..^4] strips the "List"
        // suffix.
        foreach (var p in typeof(HRCamera).GetProperties().Where(p => p.Name != "CurrentConfig"))
        {
            object v = p.GetValue(cam);
            if (p.Name.EndsWith("List"))
                Assert.Contains(typeof(HRCamera).GetProperty(p.Name[..^4]).GetValue(cam), ((string)v).Split(','));
        }
        cam.Brightness = 70;
        cam.ExposureTime = 20000;
        cam.ImageReverseX = true;
        cam.TriggerActivation = "FallingEdge";
        cam.GevPersistentSubnetMask = "255.255.255.0";
        Assert.Equal((70, 20000.0, true, "FallingEdge", "255.255.255.0"),
            (cam.Brightness, cam.ExposureTime, cam.ImageReverseX, cam.TriggerActivation, cam.GevPersistentSubnetMask));
        Assert.Equal(50.0, cam.ResultingFrameRateAbs);
        // Each of these writes is out of range, unknown or read-only, so each is ignored and the
        // earlier values remain, with Gamma still at 1.0.
        cam.Brightness = 500;
        cam.Gamma = -1;
        cam.TriggerActivation = "Sideways";
        cam.IOLineStatus = true;
        Assert.Equal((70, 1.0, "FallingEdge", false), (cam.Brightness, cam.Gamma, cam.TriggerActivation, cam.IOLineStatus));
    }

    [Fact]
    public void UserSets_SaveSelectRestore_OnlyUser1AndUser2()
    {
        HRCamera cam = OpenCamera();
        cam.Brightness = 10;
        // User set 2 stores Brightness 10; selecting set 2 loads it back, and RestoreConfig
        // reloads the current set.
        Assert.True(cam.SaveConfig(2));
        cam.Brightness = 90;
        cam.CurrentConfig = 2;
        Assert.Equal((2, 10), (cam.CurrentConfig, cam.Brightness));
        cam.Brightness = 90;
        Assert.True(cam.RestoreConfig());
        Assert.Equal(10, cam.Brightness);
        // Only user sets 1 and 2 are valid, and a rejected selection leaves CurrentConfig at 2.
        Assert.Throws<ArgumentException>(() => cam.SaveConfig(0));
        Assert.Throws<ArgumentException>(() => cam.CurrentConfig = 3);
        Assert.Equal(2, cam.CurrentConfig);
    }

    [Fact]
    public void Dispose_ClosesTheDevice_ThenEveryCallThrows()
    {
        HRCamera cam = OpenCamera();
        cam.StartGrabbing(IntPtr.Zero, IntPtr.Zero, true);
        // Dispose is called while the camera is grabbing; afterwards members throw
        // InvalidOperationException, but a second Dispose does not.
        cam.Dispose();
        Assert.Throws<InvalidOperationException>(() => cam.IsOpen);
        Assert.Throws<InvalidOperationException>(() => cam.Brightness);
        Assert.Throws<InvalidOperationException>(() => cam.StartGrabbing(IntPtr.Zero, IntPtr.Zero, true));
        cam.Dispose();
    }

    [Fact]
    public void ObjectSafety_SafeForScriptingAndInitialisation()
    {
        // The interface GUID is pinned, and options value 3 is both reported and accepted, while 4
        // is refused with a nonzero result.
        Assert.Equal(new Guid("CB5BDC81-93C1-11CF-8F20-00805F2CB7C8"), typeof(IObjectSafety).GUID);
        IObjectSafety s = new HREnumerator();
        Guid iid = Guid.Empty;
        int supported = 0, enabled = 0;
        Assert.Equal(0, s.GetInterfaceSafetyOptions(ref iid, ref supported, ref enabled));
        Assert.Equal((3, 3), (supported, enabled));
        Assert.Equal(0, s.SetInterfaceSafetyOptions(ref iid, 3, 3));
        Assert.NotEqual(0, s.SetInterfaceSafetyOptions(ref iid, 4, 4));
    }
}
