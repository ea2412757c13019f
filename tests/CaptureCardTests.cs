/*
 * Drives the card and camera calls end to end against cards the tests expect to list as two, with
 * one CameraLink camera behind card 0. The areas covered are enumeration, opening by index, key or
 * user ID, typed feature access and its error codes, configuration files, and event callbacks. A
 * static helper class opens cards while recording them, so each test's Dispose can stop and close
 * every one, even after a failure. The same class copies native arrays of structs into managed
 * arrays and turns a string out-parameter into a checked result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using CaptureCard_Net;
using Xunit;
using static CaptureCard_Net.IMVFGDefine;

// The stand-in's cards are shared hardware: every test that opens one runs in this collection, one at a time.
[CollectionDefinition("MVSDKmd", DisableParallelization = true)]
public class MVSDKmdCollection { }

/// <summary>
/// The list is static and has no lock; tests reach it one at a time because the collection disables
/// parallel runs.
/// </summary>
public static class CardCalls
{
    static readonly List<CardDev> opened = new List<CardDev>();

    /// <summary>
    /// The card joins the list before the open is asserted, so even a failed open is handed to
    /// CloseAll.
    /// </summary>
    public static CardDev Open(uint index)
    {
        var card = new CardDev();
        opened.Add(card);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_OpenInterface(index));
        return card;
    }

    // after each test, so that one failing midway leaves no card open or grabbing for the next
    public static void CloseAll()
    {
        // Stop comes before close for each card, and both return codes are ignored. Cards the test
        // already closed, or never started grabbing, therefore do not fail the cleanup.
        opened.ForEach(c => { c.IMV_FG_StopGrabbing(); c.IMV_FG_CloseInterface(); });
        opened.Clear();
    }

    /// <summary>
    /// Reads count structs lying back to back, entry i at list + i x Marshal.SizeOf&lt;T&gt;(). A
    /// count of 0 reads nothing and gives an empty array. The native memory is not freed here.
    /// </summary>
    public static T[] Entries<T>(IntPtr list, uint count) =>
        Enumerable.Range(0, (int)count).Select(i => Marshal.PtrToStructure<T>(list + i * Marshal.SizeOf<T>())).ToArray();

    public static IMV_FG_INTERFACE_INFO[] Interfaces(IMV_FG_EInterfaceType type)
    {
        var list = new IMV_FG_INTERFACE_INFO_LIST();
        // The enumeration calls are static and need no open card.
        Assert.Equal(IMV_FG_OK, CardDev.IMV_FG_EnumInterface((uint)type, ref list));
        return Entries<IMV_FG_INTERFACE_INFO>(list.pInterfaceInfoList, list.nInterfaceNum);
    }

    public static IMV_FG_DEVICE_INFO[] Cameras(IMV_FG_EInterfaceType type)
    {
        var list = new IMV_FG_DEVICE_INFO_LIST();
        // Cameras are listed only while their card is open, as the EnumDevices test shows.
        Assert.Equal(IMV_FG_OK, CamDev.IMV_FG_EnumDevices((uint)type, ref list));
        return Entries<IMV_FG_DEVICE_INFO>(list.pDeviceInfoList, list.nDevNum);
    }

    /// <summary>
    /// The lambda gets a fresh IMV_FG_String, passes it by ref to a getter and returns it beside
    /// the code, so Str can assert OK and return its text.
    /// </summary>
    public static string Str(Func<IMV_FG_String, (int, IMV_FG_String)> get)
    {
        var (ret, s) = get(new IMV_FG_String());
        Assert.Equal(IMV_FG_OK, ret);
        return s.str;
    }

    /// <summary>
    /// SpinUntil polls for up to 5000 ms and returns false on timeout, so a missing event fails the
    /// test instead of hanging it.
    /// </summary>
    public static void WaitFor(Func<bool> done) => Assert.True(SpinWait.SpinUntil(done, 5000));
}

[Collection("MVSDKmd")]
public class CaptureCardTests : IDisposable
{
    public void Dispose() => CardCalls.CloseAll();

    const IMV_FG_EInterfaceType CL = IMV_FG_EInterfaceType.typeCLInterface;

    [Fact]
    public void GetVersion_ReturnsTheSdkVersion()
    {
        Assert.False(string.IsNullOrEmpty(CardDev.IMV_FG_GetVersion()));
    }

    [Fact]
    public unsafe void EnumInterface_ListsTheCardsOfTheTypeAsked()
    {
        // Both cards must be listed, each with a key of its own.
        var all = CardCalls.Interfaces(IMV_FG_EInterfaceType.typeInterfaceAll);
        Assert.Equal(2, all.Length);
        Assert.Equal(2, all.Select(i => i.interfaceKey).Distinct().Count());
        // Exactly one card is CameraLink, and no CoaXPress card is listed.
        var cl = Assert.Single(CardCalls.Interfaces(CL));
        Assert.Equal(CL, cl.nInterfaceType);
        // the union's reserved words and the CameraLink view read the same bytes
        Assert.Equal((0x304u, 0x304u), (cl.InterfaceInfo.CLInterfaceInfo.nPCIEInfo, cl.InterfaceInfo.nReserved[1]));
        Assert.Empty(CardCalls.Interfaces(IMV_FG_EInterfaceType.typeCXPInterface));
        var list = new IMV_FG_INTERFACE_INFO_LIST();
        // unchecked lets this constant conversion compile, because the undefined type's value lies
        // outside uint's range.
        Assert.Equal(IMV_FG_INVALID_PARAM, CardDev.IMV_FG_EnumInterface(unchecked((uint)IMV_FG_EInterfaceType.typeUndefinedInterface), ref list));
    }

    [Fact]
    public void OpenInterface_ByIndexKeyAndUserId_ThenClose()
    {
        // The enumeration order is the index order: infos[0] describes what index 0 opens.
        var infos = CardCalls.Interfaces(IMV_FG_EInterfaceType.typeInterfaceAll);
        var card = new CardDev();
        Assert.False(card.IMV_FG_IsOpenInterface());
        // Index 1 is opened first so the second card can be given a user ID.
        Assert.Equal(IMV_FG_OK, card.IMV_FG_OpenInterface(1));
        Assert.True(card.IMV_FG_IsOpenInterface());
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetStringFeatureValue("DeviceUserID", "left-grabber"));

        // OpenInterfaceEx on an already open CardDev moves it to another card with no close in
        // between. The model name read back tells which card the handle now reaches.
        Assert.Equal(IMV_FG_OK, card.IMV_FG_OpenInterfaceEx(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX, 0));
        Assert.Equal(infos[0].modelName, CardCalls.Str(s => (card.IMV_FG_GetStringFeatureValue("DeviceModelName", ref s), s)));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_OpenInterfaceEx(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_DEVICE_USERID, 0, "left-grabber"));
        Assert.Equal(infos[1].modelName, CardCalls.Str(s => (card.IMV_FG_GetStringFeatureValue("DeviceModelName", ref s), s)));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_OpenInterfaceEx(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_CAMERAKEY, 0, infos[0].interfaceKey));
        Assert.Equal(infos[0].modelName, CardCalls.Str(s => (card.IMV_FG_GetStringFeatureValue("DeviceModelName", ref s), s)));

        Assert.Equal(IMV_FG_OK, card.IMV_FG_CloseInterface());
        Assert.False(card.IMV_FG_IsOpenInterface());
        // A second close finds no handle.
        Assert.Equal(IMV_FG_INVALID_HANDLE, card.IMV_FG_CloseInterface());
        // An unknown key and an out-of-range index are invalid parameters, and IP address mode is
        // not supported for cards. None of these failures leaves the card open.
        Assert.Equal(IMV_FG_INVALID_PARAM, card.IMV_FG_OpenInterfaceEx(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_CAMERAKEY, 0, "no-such-card"));
        Assert.Equal(IMV_FG_NOT_SUPPORT, card.IMV_FG_OpenInterfaceEx(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_IPADDRESS, 0, "127.0.0.1"));
        Assert.Equal(IMV_FG_INVALID_PARAM, card.IMV_FG_OpenInterface(7));
        Assert.False(card.IMV_FG_IsOpenInterface());
    }

    [Fact]
    public void EnumDevices_ListsTheCamerasBehindOpenCards()
    {
        // The camera carries its card's interface key, and that card is the CameraLink one at
        // index 0.
        var card = CardCalls.Open(0);
        var cam = Assert.Single(CardCalls.Cameras(CL));
        Assert.Equal(IMV_FG_EDeviceType.IMV_FG_TYPE_CL_DEVICE, cam.nDeviceType);
        Assert.Equal(CardCalls.Interfaces(CL)[0].interfaceKey, cam.FGInterfaceInfo.interfaceKey);
        Assert.False(string.IsNullOrEmpty(cam.cameraKey));
        card.IMV_FG_CloseInterface();
        // Closing the card empties the camera list.
        Assert.Empty(CardCalls.Cameras(CL));
    }

    [Fact]
    public void OpenDevice_ByIndexKeyAndUserId_ThenClose()
    {
        var card = CardCalls.Open(0);
        string key = CardCalls.Cameras(CL)[0].cameraKey;
        var cam = new CamDev();
        // Index mode needs no key. The same object later reopens by user ID and by key without
        // closing in between.
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_OpenDevice(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX, 0));
        Assert.True(cam.IMV_FG_IsDeviceOpen());
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_SetStringFeatureValue("DeviceUserID", "inspect-1"));
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_OpenDeviceEx(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_DEVICE_USERID, 0, "inspect-1"));
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_OpenDeviceEx(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_CAMERAKEY, 0, key));
        Assert.True(cam.IMV_FG_IsDeviceOpen());
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_CloseDevice());
        Assert.False(cam.IMV_FG_IsDeviceOpen());
        Assert.Equal(IMV_FG_INVALID_HANDLE, cam.IMV_FG_CloseDevice());
        // OpenDevice also takes a key string; an unknown key is an invalid parameter.
        Assert.Equal(IMV_FG_INVALID_PARAM, cam.IMV_FG_OpenDevice(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_CAMERAKEY, 0, "no-such-camera"));
        card.IMV_FG_CloseInterface();
        // the camera is reached through its card
        Assert.Equal(IMV_FG_INVALID_PARAM, cam.IMV_FG_OpenDevice(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_CAMERAKEY, 0, key));
    }

    [Fact]
    public void Features_OnCardAndCamera_ReadBackWhatWasSet()
    {
        var card = CardCalls.Open(0);
        long v = 0, min = 0, max = 0, inc = 0;
        var type = IMV_FG_EFeatureType.IMV_FG_FEATURE_UNDEFINED;
        Assert.True(card.IMV_FG_GetFeatureType("Width", ref type));
        Assert.Equal(IMV_FG_EFeatureType.IMV_FG_FEATURE_INT, type);
        // Min and max are read without checking their codes; only the asserted relation between
        // them matters.
        card.IMV_FG_GetIntFeatureMin("Width", ref min);
        card.IMV_FG_GetIntFeatureMax("Width", ref max);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_GetIntFeatureInc("Width", ref inc));
        // An increment above 1 makes min + 3 x inc a value on the step grid that differs from min.
        Assert.True(min < max && inc > 1);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetIntFeatureValue("Width", min + 3 * inc));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_GetIntFeatureValue("Width", ref v));
        Assert.Equal(min + 3 * inc, v);

        double fps = 0, fmin = 0, fmax = 0;
        card.IMV_FG_GetDoubleFeatureMin("AcquisitionFrameRate", ref fmin);
        card.IMV_FG_GetDoubleFeatureMax("AcquisitionFrameRate", ref fmax);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetDoubleFeatureValue("AcquisitionFrameRate", 123.5));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_GetDoubleFeatureValue("AcquisitionFrameRate", ref fps));
        Assert.Equal(123.5, fps);
        // 123.5 must read back exactly and also fall inside the reported range.
        Assert.InRange(fps, fmin, fmax);

        uint n = 0;
        Assert.Equal(IMV_FG_OK, card.IMV_FG_GetEnumFeatureEntryNum("PixelFormat", ref n));
        // The buffer is sized as count times the marshalled entry size and filled by the card.
        // Entries copies it out before FreeHGlobal releases it.
        var entries = new IMV_FG_EnumEntryList { nEnumEntryBufferSize = n * (uint)Marshal.SizeOf<IMV_FG_EnumEntryInfo>() };
        entries.pEnumEntryInfo = Marshal.AllocHGlobal((int)entries.nEnumEntryBufferSize);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_GetEnumFeatureEntrys("PixelFormat", ref entries));
        var names = CardCalls.Entries<IMV_FG_EnumEntryInfo>(entries.pEnumEntryInfo, n);
        Marshal.FreeHGlobal(entries.pEnumEntryInfo);
        // Entry values are the pixel-type enum numbers, so Mono8's entry value equals
        // IMV_FG_PIXEL_TYPE_Mono8.
        Assert.Contains(names, e => e.name == "Mono8" && e.value == (ulong)IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_Mono8);
        // Setting by symbol and reading by value, then the reverse, shows that both views of
        // PixelFormat stay in step.
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetEnumFeatureSymbol("PixelFormat", "BayerGB8"));
        ulong ev = 0;
        card.IMV_FG_GetEnumFeatureValue("PixelFormat", ref ev);
        Assert.Equal((ulong)IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_BayGB8, ev);
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetEnumFeatureValue("PixelFormat", (ulong)IMV_FG_EPixelType.IMV_FG_PIXEL_TYPE_Mono8));
        Assert.Equal("Mono8", CardCalls.Str(s => (card.IMV_FG_GetEnumFeatureSymbol("PixelFormat", ref s), s)));

        Assert.Equal(IMV_FG_OK, card.IMV_FG_SetStringFeatureValue("DeviceUserID", "line 3"));
        Assert.Equal("line 3", CardCalls.Str(s => (card.IMV_FG_GetStringFeatureValue("DeviceUserID", ref s), s)));
        // UserSetLoad brings back the factory table
        Assert.Equal(IMV_FG_OK, card.IMV_FG_ExecuteCommandFeature("UserSetLoad"));
        // Width is back at 640, and the user ID set above is gone.
        card.IMV_FG_GetIntFeatureValue("Width", ref v);
        Assert.Equal(640, v);
        Assert.NotEqual("line 3", CardCalls.Str(s => (card.IMV_FG_GetStringFeatureValue("DeviceUserID", ref s), s)));

        // The camera is reached through card 0 and has features of its own, such as ReverseX and
        // BlackLevel.
        var cam = new CamDev();
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_OpenDevice(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX, 0));
        bool b = false;
        // ReverseX is checked both ways, so a getter stuck at one value would fail.
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_SetBoolFeatureValue("ReverseX", true));
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_GetBoolFeatureValue("ReverseX", ref b));
        Assert.True(b);
        cam.IMV_FG_SetBoolFeatureValue("ReverseX", false);
        cam.IMV_FG_GetBoolFeatureValue("ReverseX", ref b);
        Assert.False(b);
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_SetIntFeatureValue("BlackLevel", 17));
        cam.IMV_FG_GetIntFeatureValue("BlackLevel", ref v);
        Assert.Equal(17, v);

        // ExposureTime allows every access, and DeviceModelName is read-only and not streamable.
        // LUTEnable exists but is unavailable, so it is not readable, and an unknown name is not
        // valid.
        Assert.True(cam.IMV_FG_FeatureIsValid("ExposureTime") && cam.IMV_FG_FeatureIsAvailable("ExposureTime"));
        Assert.True(cam.IMV_FG_FeatureIsReadable("ExposureTime") && cam.IMV_FG_FeatureIsWriteable("ExposureTime"));
        Assert.True(cam.IMV_FG_FeatureIsStreamable("ExposureTime"));
        Assert.True(cam.IMV_FG_FeatureIsReadable("DeviceModelName"));
        Assert.False(cam.IMV_FG_FeatureIsWriteable("DeviceModelName") || cam.IMV_FG_FeatureIsStreamable("DeviceModelName"));
        Assert.True(cam.IMV_FG_FeatureIsValid("LUTEnable"));
        Assert.False(cam.IMV_FG_FeatureIsAvailable("LUTEnable") || cam.IMV_FG_FeatureIsReadable("LUTEnable"));
        Assert.False(cam.IMV_FG_FeatureIsValid("NoSuchFeature"));
        // Camera features are not part of the card's feature set.
        Assert.False(card.IMV_FG_FeatureIsValid("ExposureTime"));
        cam.IMV_FG_CloseDevice();
        card.IMV_FG_CloseInterface();
    }

    [Fact]
    public void Features_AnswerErrorCodes()
    {
        // On a CardDev or CamDev that was never opened, the code-returning calls give an invalid
        // handle and the bool queries give false.
        var closed = new CardDev();
        long v = 0;
        var type = IMV_FG_EFeatureType.IMV_FG_FEATURE_UNDEFINED;
        Assert.Equal(IMV_FG_INVALID_HANDLE, closed.IMV_FG_GetIntFeatureValue("Width", ref v));
        Assert.Equal(IMV_FG_INVALID_HANDLE, new CamDev().IMV_FG_SetDoubleFeatureValue("Gain", 2));
        Assert.False(closed.IMV_FG_GetFeatureType("Width", ref type));
        Assert.False(closed.IMV_FG_FeatureIsValid("Width"));

        var card = CardCalls.Open(0);
        Assert.Equal(IMV_FG_INVALID_PARAM, card.IMV_FG_GetIntFeatureValue("NoSuchFeature", ref v));
        // A double setter on integer Width, and an integer getter on enum PixelFormat, both report
        // a wrong property type.
        Assert.Equal(IMV_FG_ERROR_PROPERTY_TYPE, card.IMV_FG_SetDoubleFeatureValue("Width", 800));
        Assert.Equal(IMV_FG_ERROR_PROPERTY_TYPE, card.IMV_FG_GetIntFeatureValue("PixelFormat", ref v));
        // 4096 and 8 fall outside Width's range. 643 is 3 above the factory 640 and misses the
        // step of 8 that the XML test reads.
        Assert.Equal(IMV_FG_INVALID_RANGE, card.IMV_FG_SetIntFeatureValue("Width", 4096));
        Assert.Equal(IMV_FG_INVALID_RANGE, card.IMV_FG_SetIntFeatureValue("Width", 8));
        Assert.Equal(IMV_FG_INVALID_RANGE, card.IMV_FG_SetIntFeatureValue("Width", 643));
        // A frame rate of 0 is out of range, and RGB8 and 12345 match no PixelFormat entry.
        Assert.Equal(IMV_FG_INVALID_RANGE, card.IMV_FG_SetDoubleFeatureValue("AcquisitionFrameRate", 0));
        Assert.Equal(IMV_FG_INVALID_RANGE, card.IMV_FG_SetEnumFeatureSymbol("PixelFormat", "RGB8"));
        Assert.Equal(IMV_FG_INVALID_RANGE, card.IMV_FG_SetEnumFeatureValue("PixelFormat", 12345));
        // Writing the read-only model name is an access error, not a range or type error.
        Assert.Equal(IMV_FG_INVALID_ACCESS, card.IMV_FG_SetStringFeatureValue("DeviceModelName", "X"));
        // Eight bytes cannot hold the PixelFormat entry list, so the card reports insufficient
        // memory.
        var entries = new IMV_FG_EnumEntryList { nEnumEntryBufferSize = 8, pEnumEntryInfo = Marshal.AllocHGlobal(8) };
        Assert.Equal(IMV_FG_INSUFFICIENT_MEMORY, card.IMV_FG_GetEnumFeatureEntrys("PixelFormat", ref entries));
        Marshal.FreeHGlobal(entries.pEnumEntryInfo);
        var cam = new CamDev();
        cam.IMV_FG_OpenDevice(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX, 0);
        bool b = false;
        // LUTEnable is valid but unavailable, so reading it gets a code of its own.
        Assert.Equal(IMV_FG_NOT_AVAILABLE, cam.IMV_FG_GetBoolFeatureValue("LUTEnable", ref b));
        cam.IMV_FG_CloseDevice();
        card.IMV_FG_CloseInterface();
    }

    [Fact]
    public void GenICamXml_AndDeviceCfg_SaveAndRestoreTheCard()
    {
        string dir = Directory.CreateTempSubdirectory().FullName;
        var card = CardCalls.Open(0);
        // Width 800 differs from the factory 640, so a load that fell back to defaults would fail
        // below.
        card.IMV_FG_SetIntFeatureValue("Width", 800);
        card.IMV_FG_SetEnumFeatureSymbol("PixelFormat", "BayerBG8");
        // The downloaded XML carries current values: the Integer node named Width holds Value 800
        // and Inc 8.
        Assert.Equal(IMV_FG_OK, card.IMV_FG_DownLoadGenICamXML(Path.Combine(dir, "card.xml")));
        var width = XDocument.Load(Path.Combine(dir, "card.xml")).Root.Elements("Integer").Single(e => (string)e.Attribute("Name") == "Width");
        Assert.Equal("800", (string)width.Element("Value"));
        Assert.Equal("8", (string)width.Element("Inc"));

        Assert.Equal(IMV_FG_OK, card.IMV_FG_SaveDeviceCfg(Path.Combine(dir, "card.cfg")));
        // UserSetLoad resets the card between save and load, so the values read back can only come
        // from the file. An error count of 0 means no parameter failed.
        card.IMV_FG_ExecuteCommandFeature("UserSetLoad");
        var errors = new IMV_FG_ErrorList();
        Assert.Equal(IMV_FG_OK, card.IMV_FG_LoadDeviceCfg(Path.Combine(dir, "card.cfg"), ref errors));
        Assert.Equal(0u, errors.nParamCnt);
        long v = 0;
        card.IMV_FG_GetIntFeatureValue("Width", ref v);
        Assert.Equal(800, v);
        Assert.Equal("BayerBG8", CardCalls.Str(s => (card.IMV_FG_GetEnumFeatureSymbol("PixelFormat", ref s), s)));
        card.IMV_FG_CloseInterface();
        Directory.Delete(dir, true);
    }

    [Fact]
    public void LoadDeviceCfg_ListsEachFailingLine()
    {
        // GetTempFileName creates an empty file, which WriteAllLines replaces with one name=value
        // pair per line.
        string file = Path.GetTempFileName();
        // Only Gain=2.5 is accepted. BlackLevel=300 is refused although 17 was accepted earlier,
        // and the rest give an unknown name, a read-only feature, a non-boolean value and a line
        // with no equals sign.
        File.WriteAllLines(file, new[] { "Gain=2.5", "BlackLevel=300", "NoSuchFeature=1", "DeviceModelName=X", "ReverseX=maybe", "no equals sign" });
        var card = CardCalls.Open(0);
        var cam = new CamDev();
        cam.IMV_FG_OpenDevice(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX, 0);
        var errors = new IMV_FG_ErrorList();
        // A failing line makes the load return IMV_FG_ERROR, yet the good line is still applied,
        // as Gain reading 2.5 shows.
        Assert.Equal(IMV_FG_ERROR, cam.IMV_FG_LoadDeviceCfg(file, ref errors));
        // Failing names come back in file order, and a line without an equals sign is reported
        // whole. Only the first nParamCnt entries are read.
        Assert.Equal(new[] { "BlackLevel", "NoSuchFeature", "DeviceModelName", "ReverseX", "no equals sign" },
            errors.paramNameList.Take((int)errors.nParamCnt).Select(s => s.str));
        double gain = 0;
        cam.IMV_FG_GetDoubleFeatureValue("Gain", ref gain);
        Assert.Equal(2.5, gain);
        // A missing file is an invalid parameter; after the camera closes, the same load gives an
        // invalid handle.
        Assert.Equal(IMV_FG_INVALID_PARAM, cam.IMV_FG_LoadDeviceCfg(file + ".missing", ref errors));
        cam.IMV_FG_CloseDevice();
        Assert.Equal(IMV_FG_INVALID_HANDLE, cam.IMV_FG_LoadDeviceCfg(file, ref errors));
        card.IMV_FG_CloseInterface();
        File.Delete(file);
    }

    [Fact]
    public void SubscribeConnectArg_TellsTheCameraWhenItsCardGoesAndComes()
    {
        var card = CardCalls.Open(0);
        var cam = new CamDev();
        cam.IMV_FG_OpenDevice(IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX, 0);
        var seen = new List<(IMV_FG_EVType, IntPtr)>();
        // Each event is stored with the user value it carried, so a wrong pass-through of 42 would
        // also fail.
        IMV_FG_ConnectCallBack cb = (ref IMV_FG_SConnectArg a, IntPtr user) => seen.Add((a.eventMsg, user));
        Assert.Equal(IMV_FG_OK, cam.IMV_FG_SubscribeConnectArg(cb, 42));
        // The assert follows the reopen with no wait, so OFFLINE and ONLINE must both be delivered
        // before these calls return.
        card.IMV_FG_CloseInterface();
        card.IMV_FG_OpenInterface(0);
        Assert.Equal(new[] { (IMV_FG_EVType.IMV_FG_OFFLINE, (IntPtr)42), (IMV_FG_EVType.IMV_FG_ONLINE, (IntPtr)42) }, seen);
        cam.IMV_FG_CloseDevice();
        card.IMV_FG_CloseInterface();
        // Native code holds a pointer to the delegate, and KeepAlive stops the garbage collector
        // from collecting it before this point.
        GC.KeepAlive(cb);
    }

    [Fact]
    public void SubscribeMsgChannelArg_GetsFrameStartAndEndOfEachFrame()
    {
        var card = CardCalls.Open(0);
        // 200 frames per second keeps the wait for four events short.
        card.IMV_FG_SetDoubleFeatureValue("AcquisitionFrameRate", 200);
        var seen = new List<(ushort, ulong)>();
        // Adds happen under a lock because WaitFor reads the list at the same time. Events
        // carrying another user value are ignored.
        IMV_FG_MsgChannelCallBack cb = (ref IMV_FG_SMsgEventArg a, IntPtr user) =>
        {
            if (user == 7) lock (seen) seen.Add((a.eventId, a.blockId));
        };
        Assert.Equal(IMV_FG_OK, card.IMV_FG_SubscribeMsgChannelArg(cb, 7));
        Assert.Equal(IMV_FG_OK, card.IMV_FG_StartGrabbingEx(2, IMV_FG_EGrabStrategy.IMV_FG_GRAB_STRARTEGY_SEQUENTIAL));
        // Waits for exactly four events, then expects start and end for blocks 1 and 2 in that
        // order; block IDs start at 1.
        CardCalls.WaitFor(() => { lock (seen) return seen.Count == 4; });
        const ushort start = (ushort)MsgChannelEvent.IMV_FG_MSG_EVENT_ID_FRAME_START, end = (ushort)MsgChannelEvent.IMV_FG_MSG_EVENT_ID_FRAME_END;
        Assert.Equal(new[] { (start, 1ul), (end, 1ul), (start, 2ul), (end, 2ul) }, seen);
        card.IMV_FG_StopGrabbing();
        card.IMV_FG_CloseInterface();
        GC.KeepAlive(cb);
    }
}
