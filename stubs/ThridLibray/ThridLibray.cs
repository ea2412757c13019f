// Stand-in for the camera maker's .NET SDK (namespace ThridLibray) and the cameras behind it: only the
// types and members ZENREREX uses. Two simulated cameras (a GigE one at this machine's loopback address and a
// USB one); their parameters, frames, grabbing, triggers and user sets live in Device.cs.
using System;
using System.Collections.Generic;

namespace ThridLibray
{
    public enum GrabStrategyEnum { OneByOne }

    /// <summary>ProvidedByUnderlying: the SDK's thread raises ImageGrabbed; ProvidedByUser: the caller pulls
    /// frames with WaitForFrameTriggerReady.</summary>
    public enum GrabLoop { ProvidedByUnderlying, ProvidedByUser }

    public enum TriggerSourceEnum { Software, Line1 }

    public enum UserSetType { Default, User1, User2 }

    /// <summary>GigE Vision pixel format codes.</summary>
    public enum GvspPixelFormatType
    {
        PixelType_Gvsp_Mono8 = 0x01080001,
        PixelType_Gvsp_BayerGR8 = 0x01080008,
        PixelType_Gvsp_BayerRG8 = 0x01080009,
        PixelType_Gvsp_BayerGB8 = 0x0108000A,
        PixelType_Gvsp_BayerBG8 = 0x0108000B,
    }

    public interface IGrabbedRawData
    {
        int Width { get; }
        int Height { get; }
        IntPtr Raw { get; }
        byte[] Image { get; }
        int ImageSize { get; }
        uint ImagePaddingX { get; }
        uint ImagePaddingY { get; }
        GvspPixelFormatType PixelFmt { get; }
        ulong BlockID { get; }
        ulong TimeStamp { get; }
    }

    public interface IGrabbedEventArg { IGrabbedRawData GrabResult { get; } }

    public interface IBooleanName { string Name { get; } }
    public interface IIntegerName { string Name { get; } }
    public interface IFloatName { string Name { get; } }
    public interface IStringName { string Name { get; } }
    public interface IEnumName { string Name { get; } }
    public interface ICommandName { string Name { get; } }

    public interface IBooleanParameter : IDisposable { bool GetValue(); bool SetValue(bool value); }
    public interface IIntegraParameter : IDisposable { long GetValue(); bool SetValue(long value); }
    public interface IFloatParameter : IDisposable { double GetValue(); bool SetValue(double value); }
    public interface IStringParameter : IDisposable { string GetValue(); bool SetValue(string value); }
    public interface IEnumParameter : IDisposable { string GetValue(); bool SetValue(string value); List<string> GetAllValues(); }
    public interface ICommandParameter : IDisposable { bool Execute(); }

    public interface IDevice : IDisposable
    {
        bool Open();
        bool Close();
        bool IsOpen { get; }
        bool IsGrabbing { get; }
        bool IsTriggerOn { get; }
        ParameterCollection ParameterCollection { get; }
        StreamGrabber StreamGrabber { get; }
        bool GrabUsingGrabLoopThread();
        bool ShutdownGrab();
        bool WaitForFrameTriggerReady(out IGrabbedRawData rawData, int timeout);
        TriggerSet TriggerSet { get; }
        bool ExecuteSoftwareTrigger();
        UserSet UserSet { get; }
    }

    // Declared for HRDeviceInfo and its siblings; only IDeviceInfo has an implementation (Enumerator's list).
    public interface IDeviceInfo
    {
        string Name { get; }
        string Key { get; }
        string Vendor { get; }
        string Model { get; }
        string Version { get; }
        string SerialNumber { get; }
        int DeviceType { get; }
        string ManufactureInfo { get; }
        int Index { get; }
    }

    public interface IGigeDeviceInfo
    {
        string GateWay { get; }
        int Index { get; }
        string IpAddress { get; }
        string IpConfiguration { get; }
        string MacAddress { get; }
        string ProtocolVersion { get; }
        string SubnetMask { get; }
    }

    public interface IUsbDeviceInfo
    {
        string ConfigurationValid { get; }
        string GenCPVersion { get; }
        string U3VVersion { get; }
        string DeviceGUID { get; }
        string FamilyName { get; }
        string U3VSerialNumber { get; }
        bool isLowSpeedSupported { get; }
        bool isFullSpeedSupported { get; }
        bool isHighSpeedSupported { get; }
        bool isSuperSpeedSupported { get; }
        string Speed { get; }
        string MaxPower { get; }
        bool isDriverInstalled { get; }
        int Index { get; }
    }

    public interface IUsbInterfaceInfo
    {
        string Description { get; }
        string VendorID { get; }
        string DeviceID { get; }
        string SubsystemID { get; }
        string Revision { get; }
        string Speed { get; }
        int Index { get; }
    }

    public interface IChunkData
    {
        uint ChunkCount { get; }
        bool GetChunkIdByIndex(uint index, ref uint chunkID);
    }

    public interface IStreamStatisticsInfo
    {
        ulong ImageError { get; }
        ulong LostPacketBlock { get; }
        ulong ImageReceived { get; }
        double Fps { get; }
        double Bandwidth { get; }
    }

    sealed class ParamName : IBooleanName, IIntegerName, IFloatName, IStringName, IEnumName, ICommandName
    {
        public ParamName(string name) { Name = name; }
        public string Name { get; }
    }

    /// <summary>The camera's parameter names; the declared kind picks ParameterCollection's indexer.</summary>
    public static class ParametrizeNameSet
    {
        static ParamName N(string name) { return new ParamName(name); }

        public static readonly IIntegerName AcquisitionFrameCount = N("AcquisitionFrameCount");
        public static readonly IFloatName AcquisitionFrameRate = N("AcquisitionFrameRate");
        public static readonly IBooleanName AcquisitionFrameRateEnable = N("AcquisitionFrameRateEnable");
        public static readonly IFloatName AcquisitionLineRate = N("AcquisitionLineRate");
        public static readonly IBooleanName AcquisitionLineRateEnable = N("AcquisitionLineRateEnable");
        public static readonly IEnumName AcquisitionMode = N("AcquisitionMode");
        public static readonly IFloatName BalanceRatio = N("BalanceRatio");
        public static readonly IEnumName BalanceRatioSelector = N("BalanceRatioSelector");
        public static readonly IEnumName BalanceWhiteAuto = N("BalanceWhiteAuto");
        public static readonly IIntegerName BlackLevel = N("BlackLevel");
        public static readonly IEnumName BlackLevelAuto = N("BlackLevelAuto");
        public static readonly IEnumName BlackLevelSelector = N("BlackLevelSelector");
        public static readonly IIntegerName Brightness = N("Brightness");
        public static readonly IIntegerName Contrast = N("Contrast");
        public static readonly IEnumName ContrastMode = N("ContrastMode");
        public static readonly IIntegerName ContrastThreshold = N("ContrastThreshold");
        public static readonly IIntegerName Denoising = N("Denoising");
        public static readonly IEnumName DenoisingMode = N("DenoisingMode");
        public static readonly IStringName DeviceSerialNumber = N("DeviceSerialNumber");
        public static readonly IStringName DeviceUserID = N("DeviceUserID");
        public static readonly IIntegerName Digitalshift = N("DigitalShift");
        public static readonly IEnumName ExposureAuto = N("ExposureAuto");
        public static readonly IEnumName ExposureMode = N("ExposureMode");
        public static readonly IFloatName ExposureTime = N("ExposureTime");
        public static readonly IEnumName GainAuto = N("GainAuto");
        public static readonly IFloatName GainRaw = N("GainRaw");
        public static readonly IFloatName Gamma = N("Gamma");
        public static readonly IBooleanName GevCurrentIPConfigurationDHCP = N("GevCurrentIPConfigurationDHCP");
        public static readonly IBooleanName GevCurrentIPConfigurationPersistentIP = N("GevCurrentIPConfigurationPersistentIP");
        public static readonly IBooleanName GevGVCPHeartbeatDisable = N("GevGVCPHeartbeatDisable");
        public static readonly IStringName GevPersistentDefaultGateway = N("GevPersistentDefaultGateway");
        public static readonly IStringName GevPersistentIPAddress = N("GevPersistentIPAddress");
        public static readonly IStringName GevPersistentSubnetMask = N("GevPersistentSubnetMask");
        public static readonly IIntegerName GevSCPD = N("GevSCPD");
        public static readonly IIntegerName GevSCPSPacketSize = N("GevSCPSPacketSize");
        public static readonly IIntegerName Hue = N("Hue");
        public static readonly IFloatName IOLineDebouncerTimeAbs = N("LineDebouncerTimeAbs");
        public static readonly IBooleanName IOLineInverter = N("LineInverter");
        public static readonly IEnumName IOLineMode = N("LineMode");
        public static readonly IEnumName IOLineSelector = N("LineSelector");
        public static readonly IEnumName IOLineSource = N("LineSource");
        public static readonly IBooleanName IOLineStatus = N("LineStatus");
        public static readonly IIntegerName IOLineStatusAll = N("LineStatusAll");
        public static readonly IEnumName IOUserOutputSelector = N("UserOutputSelector");
        public static readonly IBooleanName IOUserOutputValue = N("UserOutputValue");
        public static readonly IIntegerName ImageHeight = N("Height");
        public static readonly IIntegerName ImageOffsetX = N("OffsetX");
        public static readonly IIntegerName ImageOffsetY = N("OffsetY");
        public static readonly IEnumName ImagePixelFormat = N("PixelFormat");
        public static readonly IBooleanName ImageReverseX = N("ReverseX");
        public static readonly IBooleanName ImageReverseY = N("ReverseY");
        public static readonly IIntegerName ImageWidth = N("Width");
        public static readonly IFloatName LineDebouncingPeriod = N("LineDebouncingPeriod");
        public static readonly IEnumName LineDetectionLevel = N("LineDetectionLevel");
        public static readonly IFloatName ResultingFrameRateAbs = N("ResultingFrameRateAbs");
        public static readonly IIntegerName Saturation = N("Saturation");
        public static readonly IIntegerName Sharpness = N("Sharpness");
        public static readonly IBooleanName SharpnessAuto = N("SharpnessAuto");
        public static readonly IEnumName SharpnessEnable = N("SharpnessEnable");
        public static readonly IEnumName TriggerActivation = N("TriggerActivation");
        public static readonly IFloatName TriggerDelay = N("TriggerDelay");
        public static readonly IEnumName TriggerMode = N("TriggerMode");
        public static readonly IEnumName TriggerSelector = N("TriggerSelector");
        public static readonly ICommandName TriggerSoftware = N("TriggerSoftware");
        public static readonly IEnumName TriggerSource = N("TriggerSource");
    }

    sealed class CameraInfo : IDeviceInfo
    {
        public string Name { get; init; }
        public string Key { get; init; }
        public string Vendor { get; init; } = "Simulated";
        public string Model { get; init; }
        public string Version { get; init; } = "1.0";
        public string SerialNumber { get; init; }
        public int DeviceType { get; init; }
        public string ManufactureInfo { get; init; } = "ThridLibray stand-in";
        public int Index { get; init; }
        public string IpAddress { get; init; }
        public int SensorWidth { get; init; }
        public int SensorHeight { get; init; }
        public double SensorMaxFps { get; init; }
    }

    /// <summary>Finds the simulated cameras. Each Get* call hands out a new device, with the camera's
    /// power-on parameters, or null when nothing matches.</summary>
    public static class Enumerator
    {
        static readonly CameraInfo[] Cameras =
        {
            new CameraInfo { Index = 0, DeviceType = 0, Name = "SimGigE", Key = "Sim:GE0001", SerialNumber = "GE0001",
                Model = "Sim-GE640", IpAddress = "127.0.0.1", SensorWidth = 640, SensorHeight = 480, SensorMaxFps = 120 },
            new CameraInfo { Index = 1, DeviceType = 1, Name = "SimUSB3", Key = "Sim:U30001", SerialNumber = "U30001",
                Model = "Sim-U1280", SensorWidth = 1280, SensorHeight = 1024, SensorMaxFps = 60 },
        };

        public static List<IDeviceInfo> EnumerateDevices()
        {
            return new List<IDeviceInfo>(Cameras);
        }

        public static IDevice GetDeviceByIndex(int index)
        {
            return index >= 0 && index < Cameras.Length ? new Device(Cameras[index]) : null;
        }

        public static IDevice GetDeviceByKey(string key)
        {
            CameraInfo c = Array.Find(Cameras, x => x.Key == key);
            return c != null ? new Device(c) : null;
        }

        public static IDevice GetDeviceByGigeIP(string ip)
        {
            CameraInfo c = Array.Find(Cameras, x => x.IpAddress != null && x.IpAddress == ip);
            return c != null ? new Device(c) : null;
        }
    }
}
