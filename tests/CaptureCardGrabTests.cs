/*
 * Drives the frame-grabber card's grab path through CardDev. Grabber opens a card and sets size,
 * pixel format, frame rate and buffer count before grabbing starts, because Width and the buffer
 * count are locked while a stream runs. Frames are then either pulled with GetFrame and handed
 * back with ReleaseFrame, or pushed to a callback after AttachGrabbing. The tests check block
 * numbering, cloning, the three grab strategies, the error codes for closed, idle and grabbing
 * cards, and the received and lost counters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using CaptureCard_Net;
using Xunit;
using static CaptureCard_Net.IMVFGDefine;

[Collection("MVSDKmd")]
public class CaptureCardGrabTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test and disposes it afterwards. So CloseAll runs even
    /// when an assertion throws before a test reaches its own CloseInterface.
    /// </summary>
    public void Dispose() => CardCalls.CloseAll();

    const IMV_FG_EGrabStrategy Sequential = IMV_FG_EGrabStrategy.IMV_FG_GRAB_STRARTEGY_SEQUENTIAL;

    /// <summary>
    /// Settings go in before grabbing starts. At 128 by 64 and one byte per pixel, frames are 8192
    /// bytes in Mono8 and in the 8-bit Bayer formats these tests pick. Statistics are reset last so
    /// each test counts from zero.
    /// </summary>
    static CardDev Grabber(uint index, uint buffers, double fps = 200, string pixelFormat = "Mono8")
    {
        var card = CardCalls.Open(index);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetIntFeatureValue("Width", 128));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetIntFeatureValue("Height", 64));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetEnumFeatureSymbol("PixelFormat", pixelFormat));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetDoubleFeatureValue("AcquisitionFrameRate", fps));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetBufferCount(buffers));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_ResetStatisticsInfo());
        return card;
    }

    static IMV_FG_Frame Get(CardDev card)
    {
        var frame = new IMV_FG_Frame();
        // Waits up to 1000 ms; if no frame arrives in that time the test fails rather than
        // carrying on with an empty frame.
        Assert.Equal(IMV_FG_OK, card.IMV_FG_GetFrame(ref frame, 1000));
        return frame;
    }

    static IMV_FG_CLStreamStatsInfo ClStats(CardDev card)
    {
        var st = new IMV_FG_StreamStatisticsInfo();
        Assert.Equal(IMV_FG_OK, card.IMV_FG_GetStatisticsInfo(ref st));
        // This helper is only used with card 0. Card 1 reports GigE statistics, as the statistics
        // test shows, and would fail this check.
        Assert.Equal(IMV_FG_EDeviceType.IMV_FG_TYPE_CL_DEVICE, st.nDeviceType);
        return st.clStatisticsInfo;
    }

    [Fact]
    public void GetFrame_DeliversFramesMadeFromTheCardFeatures_CloneOutlivesRelease()
    {
        var card = Grabber(0, 4, pixelFormat: "BayerRG8");
        Assert.Equal(IMV_FG_OK, card.IMV_FG_StartGrabbing());
        Assert.True(card.IMV_FG_IsGrabbing());
        var f1 = Get(card);
        var f2 = Get(card);
        // Block ids count from 1 once grabbing starts.
        Assert.Equal((1ul, 2ul), (f1.frameInfo.blockId, f2.frameInfo.blockId));
        Assert.Equal((128u, 64u, 128u * 64), (f1.frameInfo.width, f1.frameInfo.height, f1.frameInfo.size));
        Assert.Equal(IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BayRG8, f1.frameInfo.pixelFormat);
        Assert.True(f2.frameInfo.timeStamp > f1.frameInfo.timeStamp);
        // Pixel data is copied out while both frames are still held, before ReleaseFrame hands
        // their buffers back.
        byte[] d1 = new byte[f1.frameInfo.size], d2 = new byte[f2.frameInfo.size];
        Marshal.Copy(f1.pData, d1, 0, d1.Length);
        Marshal.Copy(f2.pData, d2, 0, d2.Length);
        Assert.NotEqual(d1, d2);

        var clone = new IMV_FG_Frame();
        // The clone gets its own buffer (a different pData). Its bytes therefore still equal d1
        // after both releases and StopGrabbing, and it keeps block id 1.
        Assert.Equal(IMV_FG_OK, card.IMV_FG_CloneFrame(ref f1, ref clone));
        Assert.NotEqual(f1.pData, clone.pData);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_ReleaseFrame(ref f1));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_ReleaseFrame(ref f2));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_StopGrabbing());
        Assert.False(card.IMV_FG_IsGrabbing());
        byte[] c = new byte[clone.frameInfo.size];
        Marshal.Copy(clone.pData, c, 0, c.Length);
        Assert.Equal(d1, c);
        Assert.Equal(1ul, clone.frameInfo.blockId);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_ReleaseFrame(ref clone));
        // A clone can be released only once; a second release gives INVALID_FRAME_HANDLE.
        Assert.Equal(IMV_FG_INVALID_FRAME_HANDLE, card.IMV_FG_ReleaseFrame(ref clone));
        card.IMV_FG_CloseInterface();
    }

    [Fact]
    public void StartGrabbingEx_StopsAfterMaxImages_ThenGetFrameTimesOut()
    {
        var card = Grabber(0, 8);
        // maxImages 3 with 8 buffers: frames 1 to 3 come through with none lost, then the stream
        // ends. A further GetFrame gets NO_DATA after 100 ms instead of a frame.
        Assert.Equal(IMV_FG_OK, card.IMV_FG_StartGrabbingEx(3, Sequential));
        // The Select is lazy; ToArray below runs it, fetching and releasing one frame per step in
        // order.
        var ids = Enumerable.Range(0, 3).Select(_ => { var f = Get(card); card.IMV_FG_ReleaseFrame(ref f); return f.frameInfo.blockId; });
        Assert.Equal(new ulong[] { 1, 2, 3 }, ids.ToArray());
        var none = new IMV_FG_Frame();
        Assert.Equal(IMV_FG_NO_DATA, card.IMV_FG_GetFrame(ref none, 100));
        card.IMV_FG_StopGrabbing();
        card.IMV_FG_CloseInterface();
    }

    [Fact]
    public void GrabStrategies_DecideWhichFrameGetFrameReturns()
    {
        // sequential: the oldest frame; with both buffers full the later frames are lost
        var card = Grabber(0, 2, fps: 500);
        // A maxImages of 0 puts no limit on the stream. With 2 buffers and no reader, later blocks
        // are counted lost once both buffers are full, and GetFrame still returns block 1, the
        // oldest.
        card.IMV_FG_StartGrabbingEx(0, Sequential);
        CardCalls.WaitFor(() => ClStats(card).lostPacketBlock > 3);
        var f = Get(card);
        Assert.Equal(1ul, f.frameInfo.blockId);
        card.IMV_FG_ReleaseFrame(ref f);
        card.IMV_FG_StopGrabbing();

        // latest image: older frames are dropped for newer ones, none lost
        card.IMV_FG_ResetStatisticsInfo();
        card.IMV_FG_StartGrabbingEx(0, IMV_FG_EGrabStrategy.IMV_FG_GRAB_STRARTEGY_LATEST_IMAGE);
        // After more than 10 frames have been received, the frame returned has a block id above
        // 10, and none counts as lost.
        CardCalls.WaitFor(() => ClStats(card).imageReceived > 10);
        f = Get(card);
        Assert.True(f.frameInfo.blockId > 10);
        Assert.Equal(0u, ClStats(card).lostPacketBlock);
        card.IMV_FG_ReleaseFrame(ref f);
        card.IMV_FG_StopGrabbing();

        // upcoming image: a frame made after the call
        card.IMV_FG_ResetStatisticsInfo();
        card.IMV_FG_StartGrabbingEx(0, IMV_FG_EGrabStrategy.IMV_FG_GRAB_STRARTEGY_UPCOMING_IMAGE);
        CardCalls.WaitFor(() => ClStats(card).imageReceived > 20);
        // before is read just ahead of GetFrame, so a block id above it shows the frame was made
        // after the call.
        uint before = ClStats(card).imageReceived;
        f = Get(card);
        Assert.True(f.frameInfo.blockId > before);
        card.IMV_FG_ReleaseFrame(ref f);
        card.IMV_FG_StopGrabbing();
        card.IMV_FG_CloseInterface();
    }

    [Fact]
    public void Grabbing_AnswersErrorCodes()
    {
        // A CardDev that was never opened answers INVALID_HANDLE.
        var closed = new CardDev();
        var frame = new IMV_FG_Frame();
        Assert.Equal(IMV_FG_INVALID_HANDLE, closed.IMV_FG_GetFrame(ref frame, 10));
        Assert.Equal(IMV_FG_INVALID_HANDLE, closed.IMV_FG_StartGrabbing());
        Assert.Equal(IMV_FG_INVALID_HANDLE, closed.IMV_FG_SetBufferCount(4));
        var st = new IMV_FG_StreamStatisticsInfo();
        Assert.Equal(IMV_FG_INVALID_HANDLE, closed.IMV_FG_GetStatisticsInfo(ref st));

        var card = Grabber(0, 4, fps: 1);
        // An open card that is not grabbing gives NOT_GRABBING. A buffer count of 0 is out of
        // range, and the UNDEFINED strategy is rejected as a bad parameter.
        Assert.Equal(IMV_FG_NOT_GRABBING, card.IMV_FG_GetFrame(ref frame, 10));
        Assert.Equal(IMV_FG_NOT_GRABBING, card.IMV_FG_StopGrabbing());
        Assert.Equal(IMV_FG_INVALID_RANGE, card.IMV_FG_SetBufferCount(0));
        Assert.Equal(IMV_FG_INVALID_PARAM, card.IMV_FG_StartGrabbingEx(0, IMV_FG_EGrabStrategy.IMV_FG_GRAB_STRARTEGY_UNDEFINED));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_StartGrabbing());
        // the stream's buffers and image format are fixed while grabbing
        Assert.Equal(IMV_FG_INVALID_ACCESS, card.IMV_FG_SetBufferCount(8));
        Assert.False(card.IMV_FG_FeatureIsWriteable("Width"));
        Assert.Equal(IMV_FG_INVALID_ACCESS, card.IMV_FG_SetIntFeatureValue("Width", 256));
        // 12345 is a handle the card never issued.
        var bogus = new IMV_FG_Frame { frameHandle = 12345 };
        Assert.Equal(IMV_FG_INVALID_FRAME_HANDLE, card.IMV_FG_ReleaseFrame(ref bogus));
        Assert.Equal(IMV_FG_INVALID_FRAME_HANDLE, card.IMV_FG_CloneFrame(ref bogus, ref frame));
        // a GetFrame still waiting for the first frame (at 1 fps) when grabbing stops is told so
        var stopper = new Thread(() => { Thread.Sleep(100); card.IMV_FG_StopGrabbing(); });
        stopper.Start();
        Assert.Equal(IMV_FG_NOT_GRABBING, card.IMV_FG_GetFrame(ref frame, 5000));
        stopper.Join();
        card.IMV_FG_CloseInterface();
    }

    [Fact]
    public void AttachGrabbing_CallsBackWithEachFrameAndTheUserPointer()
    {
        var card = Grabber(1, 4, pixelFormat: "BayerGB8");
        var seen = new List<(ulong, uint, IntPtr)>();
        // The callback runs off the test thread, so seen is locked both there and where the test
        // reads it.
        IMV_FG_FrameCallBack cb = (ref IMV_FG_Frame f, IntPtr user) => { lock (seen) seen.Add((f.frameInfo.blockId, f.frameInfo.size, user)); };
        Assert.Equal(IMV_FG_OK, card.IMV_FG_AttachGrabbing(cb, 99));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_StartGrabbingEx(5, Sequential));
        CardCalls.WaitFor(() => { lock (seen) return seen.Count == 5; });
        // Five calls for maxImages 5: blocks 1 to 5 in order, each 8192 bytes, each carrying the
        // user pointer 99 passed to AttachGrabbing.
        Assert.Equal(Enumerable.Range(1, 5).Select(i => ((ulong)i, 128u * 64, (IntPtr)99)), seen);
        // frames went to the callback, not to the GetFrame queue
        var frame = new IMV_FG_Frame();
        Assert.Equal(IMV_FG_NO_DATA, card.IMV_FG_GetFrame(ref frame, 50));
        card.IMV_FG_StopGrabbing();
        card.IMV_FG_CloseInterface();
        // Keeps cb reachable until after CloseInterface, so the delegate the card calls cannot be
        // collected while it may still be called.
        GC.KeepAlive(cb);
    }

    [Fact]
    public void Statistics_CountReceivedAndLostFrames_ResetZeroesThem()
    {
        var card = Grabber(1, 2);
        // Card 1 with 2 buffers, 10 images and no reader: two frames fill the buffers and the
        // other 8 are lost, so 2 received + 8 lost = 10.
        card.IMV_FG_StartGrabbingEx(10, Sequential);
        var st = new IMV_FG_StreamStatisticsInfo();
        CardCalls.WaitFor(() => card.IMV_FG_GetStatisticsInfo(ref st) == IMV_FG_OK && st.gigeStatisticsInfo.lostPacketBlock == 8);
        card.IMV_FG_StopGrabbing();
        // Card 1 reports GigE statistics, so gigeStatisticsInfo is the part to read.
        Assert.Equal(IMV_FG_EDeviceType.IMV_FG_TYPE_GIGE_DEVICE, st.nDeviceType);
        var g = st.gigeStatisticsInfo;
        Assert.Equal((2u, 8u, 0u), (g.imageReceived, g.lostPacketBlock, g.imageError));
        Assert.True(g.fps > 0 && g.bandwidth > 0);
        // After the reset, the received and lost counts and the fps read zero.
        Assert.Equal(IMV_FG_OK, card.IMV_FG_ResetStatisticsInfo());
        card.IMV_FG_GetStatisticsInfo(ref st);
        Assert.Equal((0u, 0u, 0.0), (st.gigeStatisticsInfo.imageReceived, st.gigeStatisticsInfo.lostPacketBlock, st.gigeStatisticsInfo.fps));
        card.IMV_FG_CloseInterface();
    }
}
