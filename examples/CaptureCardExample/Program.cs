/*
 * Drives a capture card and a camera on it from the command line. It enumerates and opens both,
 * sets one feature by name and value and reads it back, then saves and reloads the camera
 * configuration. Next it grabs three frames by polling and more through a callback, and prints the
 * stream statistics. Return codes are printed, and only GetFrame's is checked, so the run goes on
 * after a failure. The three callback delegates are kept reachable until the final line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using CaptureCard_Net;
using static CaptureCard_Net.IMVFGDefine;

if (args.Length < 5)
{
    Console.WriteLine("usage: CaptureCardExample <card index> <camera index> <feature> <value> <output folder>");
    return 1;
}
uint cardIndex = uint.Parse(args[0]);
int camIndex = int.Parse(args[1]);
string feature = args[2], value = args[3], outDir = args[4];
Directory.CreateDirectory(outDir);

Console.WriteLine($"IMV_FG_GetVersion: {CardDev.IMV_FG_GetVersion()}");
var cards = new IMV_FG_INTERFACE_INFO_LIST();
Console.WriteLine($"IMV_FG_EnumInterface: {CardDev.IMV_FG_EnumInterface(0, ref cards)}, {cards.nInterfaceNum} card(s)");
// pInterfaceInfoList points to nInterfaceNum structures laid end to end. Entry i is read at the
// base plus i times the marshaled size, so entry 2 lies two sizes in.
for (int i = 0; i < cards.nInterfaceNum; i++)
{
    var c = Marshal.PtrToStructure<IMV_FG_INTERFACE_INFO>(cards.pInterfaceInfoList + i * Marshal.SizeOf<IMV_FG_INTERFACE_INFO>());
    Console.WriteLine($"  [{i}] {c.nInterfaceType} key={c.interfaceKey} model={c.modelName} serial={c.serialNumber}");
}

var card = new CardDev();
Console.WriteLine($"IMV_FG_OpenInterface({cardIndex}): {card.IMV_FG_OpenInterface(cardIndex)}, IsOpenInterface: {card.IMV_FG_IsOpenInterface()}");
var cams = new IMV_FG_DEVICE_INFO_LIST();
Console.WriteLine($"IMV_FG_EnumDevices: {CamDev.IMV_FG_EnumDevices(0, ref cams)}, {cams.nDevNum} camera(s)");
for (int i = 0; i < cams.nDevNum; i++)
{
    var d = Marshal.PtrToStructure<IMV_FG_DEVICE_INFO>(cams.pDeviceInfoList + i * Marshal.SizeOf<IMV_FG_DEVICE_INFO>());
    Console.WriteLine($"  [{i}] {d.nDeviceType} key={d.cameraKey} model={d.modelName} on card {d.FGInterfaceInfo.interfaceKey}");
}
var cam = new CamDev();
Console.WriteLine($"IMV_FG_OpenDevice(by index {camIndex}): {cam.IMV_FG_OpenDevice(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX, camIndex)}, IsDeviceOpen: {cam.IMV_FG_IsDeviceOpen()}");
IMV_FG_ConnectCallBack onConnect = (ref IMV_FG_SConnectArg a, IntPtr user) => Console.WriteLine($"  connect event: {a.eventMsg}");
Console.WriteLine($"IMV_FG_SubscribeConnectArg: {cam.IMV_FG_SubscribeConnectArg(onConnect, IntPtr.Zero)}");

// the feature is set on the card when the card has it, else on the camera
bool onCard = card.IMV_FG_FeatureIsValid(feature);
// dynamic lets the same calls below go to a CardDev or a CamDev, bound at run time by method name.
// A method one of them lacks throws only when it is reached.
dynamic dev = onCard ? card : cam;
// type starts as UNDEFINED. If it is still that, or any type without a case, the switch does
// nothing, so set and get print as IMV_FG_INVALID_PARAM and back as null.
var type = IMV_FG_EFeatureType.IMV_FG_FEATURE_UNDEFINED;
Console.WriteLine($"IMV_FG_GetFeatureType({feature}) on the {(onCard ? "card" : "camera")}: {dev.IMV_FG_GetFeatureType(feature, ref type)}, {type}, "
    + $"readable {dev.IMV_FG_FeatureIsReadable(feature)}, writeable {dev.IMV_FG_FeatureIsWriteable(feature)}");
int set = IMV_FG_INVALID_PARAM, get = IMV_FG_INVALID_PARAM;
object back = null;
switch (type)
{
    case IMV_FG_EFeatureType.IMV_FG_FEATURE_INT:
        // Each case parses value for the feature's type, sets it, then reads it back into back.
        // long.Parse and bool.Parse throw on text of the wrong form, and bool.Parse takes true or
        // false in any letter case.
        long l = 0; set = dev.IMV_FG_SetIntFeatureValue(feature, long.Parse(value)); get = dev.IMV_FG_GetIntFeatureValue(feature, ref l); back = l; break;
    case IMV_FG_EFeatureType.IMV_FG_FEATURE_FLOAT:
        double f = 0; set = dev.IMV_FG_SetDoubleFeatureValue(feature, double.Parse(value, CultureInfo.InvariantCulture)); get = dev.IMV_FG_GetDoubleFeatureValue(feature, ref f); back = f; break;
    case IMV_FG_EFeatureType.IMV_FG_FEATURE_BOOL:
        bool b = false; set = dev.IMV_FG_SetBoolFeatureValue(feature, bool.Parse(value)); get = dev.IMV_FG_GetBoolFeatureValue(feature, ref b); back = b; break;
    case IMV_FG_EFeatureType.IMV_FG_FEATURE_ENUM:
        var e = new IMV_FG_String(); set = dev.IMV_FG_SetEnumFeatureSymbol(feature, value); get = dev.IMV_FG_GetEnumFeatureSymbol(feature, ref e); back = e.str; break;
    case IMV_FG_EFeatureType.IMV_FG_FEATURE_STRING:
        var s = new IMV_FG_String(); set = dev.IMV_FG_SetStringFeatureValue(feature, value); get = dev.IMV_FG_GetStringFeatureValue(feature, ref s); back = s.str; break;
    case IMV_FG_EFeatureType.IMV_FG_FEATURE_COMMAND:
        // A command has no value: only set is filled, and get stays IMV_FG_INVALID_PARAM.
        set = dev.IMV_FG_ExecuteCommandFeature(feature); break;
}
Console.WriteLine($"set {feature} = {value}: {set}; read back: {get}, {back}");

string xml = Path.Combine(outDir, "card.xml"), cfg = Path.Combine(outDir, "camera.cfg");
Console.WriteLine($"IMV_FG_DownLoadGenICamXML({xml}): {card.IMV_FG_DownLoadGenICamXML(xml)}");
Console.WriteLine($"IMV_FG_SaveDeviceCfg({cfg}): {cam.IMV_FG_SaveDeviceCfg(cfg)}");
var errors = new IMV_FG_ErrorList();
// Loads the file just saved; nParamCnt counts the entries the load reports as failed.
Console.WriteLine($"IMV_FG_LoadDeviceCfg({cfg}): {cam.IMV_FG_LoadDeviceCfg(cfg, ref errors)}, {errors.nParamCnt} failed");

Console.WriteLine($"IMV_FG_SetBufferCount(4): {card.IMV_FG_SetBufferCount(4)}");
Console.WriteLine($"IMV_FG_StartGrabbing: {card.IMV_FG_StartGrabbing()}, IsGrabbing: {card.IMV_FG_IsGrabbing()}");
for (int i = 0; i < 3; i++)
{
    var frame = new IMV_FG_Frame();
    // Waits up to 2000 ms. A frame is used only on IMV_FG_OK and is released before the next
    // attempt.
    int r = card.IMV_FG_GetFrame(ref frame, 2000);
    var fi = frame.frameInfo;
    Console.WriteLine($"IMV_FG_GetFrame: {r}, block {fi.blockId}, {fi.width}x{fi.height} {fi.pixelFormat}, {fi.size} bytes, timestamp {fi.timeStamp} ns");
    if (r != IMV_FG_OK) continue;
    // Only the first attempt's frame goes through ImageSteps, and only when that attempt
    // succeeded. ImageSteps reads frame.pData, so it must run before the release below.
    if (i == 0) ImageSteps.Run(card, frame, outDir);
    Console.WriteLine($"IMV_FG_ReleaseFrame: {card.IMV_FG_ReleaseFrame(ref frame)}");
}
Console.WriteLine($"IMV_FG_StopGrabbing: {card.IMV_FG_StopGrabbing()}, IsGrabbing: {card.IMV_FG_IsGrabbing()}");

var done = new ManualResetEventSlim();
IMV_FG_MsgChannelCallBack onEvent = (ref IMV_FG_SMsgEventArg a, IntPtr user) =>
    Console.WriteLine($"  message event: {(MsgChannelEvent)a.eventId}, block {a.blockId}");
IMV_FG_FrameCallBack onFrame = (ref IMV_FG_Frame fr, IntPtr user) =>
{
    Console.WriteLine($"  frame callback: block {fr.frameInfo.blockId}, {fr.frameInfo.size} bytes, user {user}");
    // done is set by the callback for block 3, so the wait below ends then or after 5 s.
    if (fr.frameInfo.blockId == 3) done.Set();
};
Console.WriteLine($"IMV_FG_SubscribeMsgChannelArg: {card.IMV_FG_SubscribeMsgChannelArg(onEvent, IntPtr.Zero)}");
// The 7 here comes back as user in each frame callback.
Console.WriteLine($"IMV_FG_AttachGrabbing: {card.IMV_FG_AttachGrabbing(onFrame, 7)}");
Console.WriteLine($"IMV_FG_StartGrabbingEx(3, sequential): {card.IMV_FG_StartGrabbingEx(3, IMV_FG_EGrabStrategy.IMV_FG_GRAB_STRARTEGY_SEQUENTIAL)}");
done.Wait(5000);
Thread.Sleep(50);
Console.WriteLine($"IMV_FG_StopGrabbing: {card.IMV_FG_StopGrabbing()}");

var st = new IMV_FG_StreamStatisticsInfo();
int sr = card.IMV_FG_GetStatisticsInfo(ref st);
// The statistics come in a gige and a cl form; any device type other than GigE is read from
// clStatisticsInfo.
var (received, lost, err, fps) = st.nDeviceType == IMV_FG_EDeviceType.IMV_FG_TYPE_GIGE_DEVICE
    ? (st.gigeStatisticsInfo.imageReceived, st.gigeStatisticsInfo.lostPacketBlock, st.gigeStatisticsInfo.imageError, st.gigeStatisticsInfo.fps)
    : (st.clStatisticsInfo.imageReceived, st.clStatisticsInfo.lostPacketBlock, st.clStatisticsInfo.imageError, st.clStatisticsInfo.fps);
Console.WriteLine($"IMV_FG_GetStatisticsInfo: {sr}, {st.nDeviceType}: received {received}, lost {lost}, errors {err}, fps {fps:F1}");
Console.WriteLine($"IMV_FG_ResetStatisticsInfo: {card.IMV_FG_ResetStatisticsInfo()}");

Console.WriteLine($"IMV_FG_CloseInterface: {card.IMV_FG_CloseInterface()}");
Console.WriteLine($"IMV_FG_CloseDevice: {cam.IMV_FG_CloseDevice()}");
GC.KeepAlive(onConnect); GC.KeepAlive(onEvent); GC.KeepAlive(onFrame);
return 0;
