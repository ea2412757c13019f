// Stand-in for the cameras behind the maker's .NET SDK (ThridLibray): each Device is one simulated camera with
// typed parameters (ranges, entries, access), frames made from its size, pixel format and a frame counter, a
// grab loop (SDK thread or user-pulled), triggers and user sets.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using static ThridLibray.ParametrizeNameSet;

namespace ThridLibray
{
    sealed class Node
    {
        public object Value, Default;
        public double Min, Max;      // numbers: the range; strings: Max is the longest length
        public string[] Entries;     // enums: the allowed values, the first is the default
        public bool ReadOnly, LockedWhileGrabbing;
        public Func<object> Compute; // values the camera derives (read-only)
    }

    sealed class Device : IDevice
    {
        readonly CameraInfo _info;
        readonly Dictionary<string, Node> _nodes = new Dictionary<string, Node>();
        readonly Stopwatch _clock = new Stopwatch();
        bool _open, _disposed;
        ulong _blockId;

        internal Device(CameraInfo info)
        {
            _info = info;
            ParameterCollection = new ParameterCollection(this);
            StreamGrabber = new StreamGrabber(this);
            TriggerSet = new TriggerSet(this);
            UserSet = new UserSet(this);
            int w = info.SensorWidth, h = info.SensorHeight;
            Int(AcquisitionFrameCount, 10, 1, 10000);
            Float(AcquisitionFrameRate, 30, 0.1, info.SensorMaxFps);
            Bool(AcquisitionFrameRateEnable, false);
            Float(AcquisitionLineRate, 10000, 100, 50000);
            Bool(AcquisitionLineRateEnable, false);
            Enum(AcquisitionMode, "Continuous", "SingleFrame", "MultiFrame");
            Float(BalanceRatio, 1, 0, 15.99);
            Enum(BalanceRatioSelector, "Red", "Green", "Blue");
            Enum(BalanceWhiteAuto, "Off", "Once", "Continuous");
            Int(BlackLevel, 0, 0, 255);
            Enum(BlackLevelAuto, "Off", "Continuous");
            Enum(BlackLevelSelector, "All");
            Int(Brightness, 50, 0, 100);
            Int(Contrast, 50, 0, 100);
            Enum(ContrastMode, "Off", "On");
            Int(ContrastThreshold, 50, 0, 100);
            Int(Denoising, 0, 0, 100);
            Enum(DenoisingMode, "Off", "On");
            Str(DeviceSerialNumber, info.SerialNumber, 16).ReadOnly = true;
            Str(DeviceUserID, "", 16);
            Int(Digitalshift, 0, 0, 4);
            Enum(ExposureAuto, "Off", "Once", "Continuous");
            Enum(ExposureMode, "Timed", "TriggerWidth");
            Float(ExposureTime, 5000, 20, 1000000);
            Enum(GainAuto, "Off", "Once", "Continuous");
            Float(GainRaw, 1, 1, 32);
            Float(Gamma, 1, 0.1, 4);
            if (info.IpAddress != null)
            {
                Bool(GevCurrentIPConfigurationDHCP, false);
                Bool(GevCurrentIPConfigurationPersistentIP, true);
                Bool(GevGVCPHeartbeatDisable, false);
                Str(GevPersistentDefaultGateway, "0.0.0.0", 15);
                Str(GevPersistentIPAddress, info.IpAddress, 15);
                Str(GevPersistentSubnetMask, "255.0.0.0", 15);
                Int(GevSCPD, 0, 0, 100000);
                Int(GevSCPSPacketSize, 1500, 576, 9000);
            }
            Int(Hue, 0, -180, 180);
            Float(IOLineDebouncerTimeAbs, 0, 0, 5000);
            Bool(IOLineInverter, false);
            Enum(IOLineMode, "Input", "Output");
            Enum(IOLineSelector, "Line1", "Line2");
            Enum(IOLineSource, "Off", "UserOutput1", "ExposureActive");
            Computed(IOLineStatus, () => LineLevel());
            Computed(IOLineStatusAll, () => LineLevel() ? 1L << Array.IndexOf(_nodes[IOLineSelector.Name].Entries, V(IOLineSelector.Name)) : 0L);
            Enum(IOUserOutputSelector, "UserOutput1");
            Bool(IOUserOutputValue, false);
            Int(ImageWidth, w, 16, w).LockedWhileGrabbing = true;
            Int(ImageHeight, h, 16, h).LockedWhileGrabbing = true;
            Int(ImageOffsetX, 0, 0, w - 16);
            Int(ImageOffsetY, 0, 0, h - 16);
            Enum(ImagePixelFormat, "BayerRG8", "Mono8", "BayerGB8", "BayerBG8", "BayerGR8").LockedWhileGrabbing = true;
            Bool(ImageReverseX, false);
            Bool(ImageReverseY, false);
            Float(LineDebouncingPeriod, 0, 0, 5000);
            Enum(LineDetectionLevel, "Middle", "Low", "High");
            Computed(ResultingFrameRateAbs, () => FrameRate);
            Int(Saturation, 100, 0, 200);
            Int(Sharpness, 0, 0, 100);
            Bool(SharpnessAuto, false);
            Enum(SharpnessEnable, "Off", "On");
            Enum(TriggerActivation, "RisingEdge", "FallingEdge");
            Float(TriggerDelay, 0, 0, 1000000);
            Enum(TriggerMode, "Off", "On");
            Enum(TriggerSelector, "FrameStart");
            Enum(TriggerSource, "Software", "Line1", "Line2");
        }

        Node Add(string name, Node n) { n.Default = n.Value; _nodes[name] = n; return n; }
        Node Int(IIntegerName n, long v, long min, long max) { return Add(n.Name, new Node { Value = v, Min = min, Max = max }); }
        Node Float(IFloatName n, double v, double min, double max) { return Add(n.Name, new Node { Value = v, Min = min, Max = max }); }
        Node Bool(IBooleanName n, bool v) { return Add(n.Name, new Node { Value = v }); }
        Node Str(IStringName n, string v, int maxLength) { return Add(n.Name, new Node { Value = v, Max = maxLength }); }
        Node Enum(IEnumName n, params string[] entries) { return Add(n.Name, new Node { Value = entries[0], Entries = entries }); }
        void Computed(object n, Func<object> f) { Add(((ParamName)n).Name, new Node { Compute = f, ReadOnly = true }); }

        object V(string name) { return _nodes[name].Value; }

        bool LineLevel()
        {
            lock (_nodes)
                return ((string)V(IOLineMode.Name) == "Output" && (string)V(IOLineSource.Name) == "UserOutput1"
                    && (bool)V(IOUserOutputValue.Name)) ^ (bool)V(IOLineInverter.Name);
        }

        /// <summary>Frames per second the free-running camera delivers: the sensor's limit, the exposure's, and
        /// the set frame rate when enabled.</summary>
        internal double FrameRate
        {
            get
            {
                lock (_nodes)
                {
                    double max = Math.Min(_info.SensorMaxFps, 1e6 / (double)V(ExposureTime.Name));
                    return (bool)V(AcquisitionFrameRateEnable.Name) ? Math.Min((double)V(AcquisitionFrameRate.Name), max) : max;
                }
            }
        }

        internal bool TriggerOn { get { lock (_nodes) return (string)V(TriggerMode.Name) == "On"; } }

        internal bool SoftwareTriggerArmed { get { lock (_nodes) return TriggerOn && (string)V(TriggerSource.Name) == "Software"; } }

        internal bool IsGige { get { return _info.IpAddress != null; } }

        /// <summary>Whether the acquisition mode allows another frame after count frames.</summary>
        internal bool MayAcquire(long count)
        {
            lock (_nodes)
            {
                switch ((string)V(AcquisitionMode.Name))
                {
                    case "SingleFrame": return count < 1;
                    case "MultiFrame": return count < (long)V(AcquisitionFrameCount.Name);
                    default: return true;
                }
            }
        }

        internal object Read(string name)
        {
            lock (_nodes)
            {
                if (!_open)
                    throw new InvalidOperationException("The device is not open");
                if (!_nodes.TryGetValue(name, out Node n))
                    throw new InvalidOperationException(name + " is not available on this camera");
                return n.Compute != null ? n.Compute() : n.Value;
            }
        }

        /// <summary>Fails, leaving the value, when closed, read-only, locked by grabbing, of another kind, or
        /// outside the range, the entries or the length.</summary>
        internal bool Write(string name, object v)
        {
            lock (_nodes)
            {
                if (!_open || !_nodes.TryGetValue(name, out Node n) || n.ReadOnly || v == null || v.GetType() != n.Value.GetType()
                    || (n.LockedWhileGrabbing && StreamGrabber.Running))
                    return false;
                bool ok = v switch
                {
                    long l => l >= n.Min && l <= n.Max,
                    double d => d >= n.Min && d <= n.Max,
                    string s => n.Entries != null ? Array.IndexOf(n.Entries, s) >= 0 : s.Length <= n.Max,
                    _ => true,
                };
                if (ok)
                    n.Value = v;
                return ok;
            }
        }

        internal List<string> Entries(string name)
        {
            lock (_nodes)
            {
                Read(name);
                return new List<string>(_nodes[name].Entries ?? new string[0]);
            }
        }

        internal Dictionary<string, object> Snapshot()
        {
            lock (_nodes)
                return _open ? _nodes.Where(p => !p.Value.ReadOnly).ToDictionary(p => p.Key, p => p.Value.Value) : null;
        }

        /// <summary>Loads saved values (null: the defaults); refused while closed or grabbing.</summary>
        internal bool Load(Dictionary<string, object> values)
        {
            lock (_nodes)
            {
                if (!_open || StreamGrabber.Running)
                    return false;
                foreach (var p in _nodes.Where(p => !p.Value.ReadOnly))
                    p.Value.Value = values != null && values.TryGetValue(p.Key, out object v) ? v : p.Value.Default;
                return true;
            }
        }

        /// <summary>A frame of the current size, offset, reversal and pixel format: Mono8 a diagonal ramp moving
        /// with the frame counter; Bayer formats red rising left to right, green top to bottom, blue the moving ramp.</summary>
        internal IGrabbedRawData MakeFrame()
        {
            int w, h, ox, oy;
            bool rx, ry;
            string fmt;
            ulong id;
            lock (_nodes)
            {
                w = (int)(long)V(ImageWidth.Name);
                h = (int)(long)V(ImageHeight.Name);
                ox = (int)(long)V(ImageOffsetX.Name);
                oy = (int)(long)V(ImageOffsetY.Name);
                rx = (bool)V(ImageReverseX.Name);
                ry = (bool)V(ImageReverseY.Name);
                fmt = (string)V(ImagePixelFormat.Name);
                id = ++_blockId;
            }
            // Pixel values and the timestamp are made here, from the settings, the block counter
            // and a clock started at Open. The SDK instead passes on the image and timestamp the
            // camera sent.
            var f = new GrabbedRawData(w, h, System.Enum.Parse<GvspPixelFormatType>("PixelType_Gvsp_" + fmt), id, (ulong)_clock.Elapsed.Ticks * 100);
            string cfa = fmt switch { "BayerRG8" => "RGGB", "BayerGB8" => "GBRG", "BayerBG8" => "BGGR", "BayerGR8" => "GRBG", _ => null };
            int k = (int)(id * 4);
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int sx = (rx ? w - 1 - x : x) + ox, sy = (ry ? h - 1 - y : y) + oy;
                    f.Image[y * w + x] = (byte)(cfa == null ? sx + sy + k : cfa[(y & 1) * 2 + (x & 1)] switch
                    {
                        'R' => sx * 255 / _info.SensorWidth,
                        'G' => sy * 255 / _info.SensorHeight,
                        _ => sx + sy + k,
                    });
                }
            return f;
        }

        public bool Open()
        {
            lock (_nodes)
            {
                if (_disposed || _open)
                    return false;
                _open = true;
                _clock.Restart();
                return true;
            }
        }

        public bool Close()
        {
            StreamGrabber.Stop();
            lock (_nodes)
            {
                bool was = _open;
                _open = false;
                return was;
            }
        }

        public void Dispose()
        {
            Close();
            _disposed = true;
        }

        public bool IsOpen { get { lock (_nodes) return _open; } }
        public bool IsGrabbing { get { return StreamGrabber.Running; } }
        public bool IsTriggerOn { get { return IsOpen && TriggerOn; } }
        public ParameterCollection ParameterCollection { get; }
        public StreamGrabber StreamGrabber { get; }
        public TriggerSet TriggerSet { get; }
        public UserSet UserSet { get; }

        public bool GrabUsingGrabLoopThread() { return StreamGrabber.Start(GrabStrategyEnum.OneByOne, GrabLoop.ProvidedByUnderlying); }
        public bool ShutdownGrab() { return StreamGrabber.Stop(); }
        public bool WaitForFrameTriggerReady(out IGrabbedRawData rawData, int timeout) { return StreamGrabber.Wait(out rawData, timeout); }

        /// <summary>Sends the software trigger command (true when the camera took it); a frame follows only
        /// while grabbing with trigger mode on and source Software.</summary>
        public bool ExecuteSoftwareTrigger()
        {
            if (!IsOpen)
                return false;
            StreamGrabber.Trigger();
            return true;
        }

        internal bool Execute(string name) { return name == TriggerSoftware.Name && ExecuteSoftwareTrigger(); }
    }

    sealed class GrabbedRawData : IGrabbedRawData
    {
        public GrabbedRawData(int width, int height, GvspPixelFormatType fmt, ulong blockId, ulong timeStamp)
        {
            Width = width;
            Height = height;
            PixelFmt = fmt;
            BlockID = blockId;
            TimeStamp = timeStamp;
            Image = GC.AllocateArray<byte>(width * height, pinned: true);
        }

        public int Width { get; }
        public int Height { get; }
        public byte[] Image { get; }
        public IntPtr Raw { get { return Marshal.UnsafeAddrOfPinnedArrayElement(Image, 0); } }
        public int ImageSize { get { return Image.Length; } }
        public uint ImagePaddingX { get { return 0; } }
        public uint ImagePaddingY { get { return 0; } }
        public GvspPixelFormatType PixelFmt { get; }
        public ulong BlockID { get; }
        public ulong TimeStamp { get; }
    }

    sealed class GrabbedEventArg : EventArgs, IGrabbedEventArg
    {
        public GrabbedEventArg(IGrabbedRawData r) { GrabResult = r; }
        public IGrabbedRawData GrabResult { get; }
    }

    /// <summary>A handle on one parameter; disposing it ends the handle, not the parameter.</summary>
    sealed class Parameter : IBooleanParameter, IIntegraParameter, IFloatParameter, IStringParameter, IEnumParameter, ICommandParameter
    {
        readonly Device _dev;
        readonly string _name;
        bool _disposed;

        public Parameter(Device dev, string name) { _dev = dev; _name = name; }

        object Get() { ObjectDisposedException.ThrowIf(_disposed, this); return _dev.Read(_name); }
        bool Set(object v) { return !_disposed && _dev.Write(_name, v); }

        bool IBooleanParameter.GetValue() { return (bool)Get(); }
        bool IBooleanParameter.SetValue(bool v) { return Set(v); }
        long IIntegraParameter.GetValue() { return (long)Get(); }
        bool IIntegraParameter.SetValue(long v) { return Set(v); }
        double IFloatParameter.GetValue() { return (double)Get(); }
        bool IFloatParameter.SetValue(double v) { return Set(v); }
        string IStringParameter.GetValue() { return (string)Get(); }
        bool IStringParameter.SetValue(string v) { return Set(v); }
        string IEnumParameter.GetValue() { return (string)Get(); }
        bool IEnumParameter.SetValue(string v) { return Set(v); }
        List<string> IEnumParameter.GetAllValues() { ObjectDisposedException.ThrowIf(_disposed, this); return _dev.Entries(_name); }
        bool ICommandParameter.Execute() { return !_disposed && _dev.Execute(_name); }
        public void Dispose() { _disposed = true; }
    }

    public sealed class ParameterCollection
    {
        readonly Device _dev;
        internal ParameterCollection(Device dev) { _dev = dev; }

        public IBooleanParameter this[IBooleanName name] { get { return new Parameter(_dev, name.Name); } }
        public IIntegraParameter this[IIntegerName name] { get { return new Parameter(_dev, name.Name); } }
        public IFloatParameter this[IFloatName name] { get { return new Parameter(_dev, name.Name); } }
        public IStringParameter this[IStringName name] { get { return new Parameter(_dev, name.Name); } }
        public IEnumParameter this[IEnumName name] { get { return new Parameter(_dev, name.Name); } }
        public ICommandParameter this[ICommandName name] { get { return new Parameter(_dev, name.Name); } }
    }

    /// <summary>The camera's stream: frames go to ImageGrabbed on its own thread, or into at most
    /// SetBufferCount buffers for WaitForFrameTriggerReady (a frame finding them full is dropped).</summary>
    public sealed class StreamGrabber
    {
        sealed class Run
        {
            public volatile bool Stop;
            public bool ByUser;
            public Thread Thread;
            public BlockingCollection<IGrabbedRawData> Queue;
            public readonly ManualResetEventSlim Wake = new ManualResetEventSlim();
            public readonly SemaphoreSlim Trig = new SemaphoreSlim(0);
        }

        readonly Device _dev;
        volatile Run _run;
        int _bufferCount = 8;

        internal StreamGrabber(Device dev) { _dev = dev; }

        public event EventHandler<IGrabbedEventArg> ImageGrabbed;

        internal bool Running { get { return _run != null; } }

        public bool Start(GrabStrategyEnum strategy, GrabLoop loop)
        {
            lock (this)
            {
                if (!_dev.IsOpen || _run != null)
                    return false;
                var r = new Run { ByUser = loop == GrabLoop.ProvidedByUser, Queue = new BlockingCollection<IGrabbedRawData>(_bufferCount) };
                r.Thread = new Thread(() => Loop(r)) { IsBackground = true, Name = "ThridLibray grab" };
                _run = r;
                r.Thread.Start();
                return true;
            }
        }

        internal bool Stop()
        {
            Run r;
            lock (this)
            {
                r = _run;
                if (r == null)
                    return false;
                _run = null;
            }
            r.Stop = true;
            r.Wake.Set();
            if (r.Thread != Thread.CurrentThread)
                r.Thread.Join();
            return true;
        }

        internal bool Wait(out IGrabbedRawData rawData, int timeout)
        {
            Run r = _run;
            rawData = null;
            return r != null && r.ByUser && r.Queue.TryTake(out rawData, timeout);
        }

        internal void Trigger()
        {
            Run r = _run;
            if (r != null && _dev.SoftwareTriggerArmed)
                r.Trig.Release();
        }

        void Loop(Run r)
        {
            long count = 0;
            double next = 0;
            var clock = Stopwatch.StartNew();
            while (!r.Stop)
            {
                if (_dev.TriggerOn)
                {
                    if (!r.Trig.Wait(20))
                        continue;
                }
                else
                {
                    double now = clock.Elapsed.TotalMilliseconds;
                    if (now < next)
                    {
                        r.Wake.Wait(TimeSpan.FromMilliseconds(next - now));
                        continue;
                    }
                    next = Math.Max(next, now) + 1000 / _dev.FrameRate;
                }
                if (!_dev.MayAcquire(count))
                {
                    r.Wake.Wait(20);
                    continue;
                }
                IGrabbedRawData frame = _dev.MakeFrame();
                count++;
                if (r.ByUser)
                    r.Queue.TryAdd(frame);
                else
                    ImageGrabbed?.Invoke(_dev, new GrabbedEventArg(frame));
            }
        }

        /// <summary>Buffers for the next start; refused while grabbing.</summary>
        public bool SetBufferCount(int count)
        {
            lock (this)
            {
                if (count < 1 || _run != null)
                    return false;
                _bufferCount = count;
                return true;
            }
        }

        /// <summary>GigE cameras only: how long the receiver waits between packets of a frame (the simulated
        /// stream sends whole frames, so a valid timeout is taken and has nothing to act on).</summary>
        public bool setInterPacketTimeout(int timeout)
        {
            return _dev.IsGige && timeout > 0;
        }
    }

    public sealed class TriggerSet
    {
        readonly Device _dev;
        internal TriggerSet(Device dev) { _dev = dev; }

        /// <summary>Trigger mode on for frame start, from the given source.</summary>
        public bool Open(TriggerSourceEnum source)
        {
            return _dev.Write(TriggerSelector.Name, "FrameStart") && _dev.Write(TriggerSource.Name, source.ToString())
                && _dev.Write(TriggerMode.Name, "On");
        }

        public bool Close() { return _dev.Write(TriggerMode.Name, "Off"); }
    }

    /// <summary>User sets: Save stores the writable parameters under User1 or User2; setting Current selects a
    /// set and loads it; Restore loads the current set again (Default, or a never saved set: the defaults).</summary>
    public sealed class UserSet
    {
        readonly Device _dev;
        readonly Dictionary<UserSetType, Dictionary<string, object>> _saved = new Dictionary<UserSetType, Dictionary<string, object>>();
        UserSetType _current;

        internal UserSet(Device dev) { _dev = dev; }

        public UserSetType Current
        {
            get { return _current; }
            set { _current = value; Restore(); }
        }

        public bool Save(UserSetType set)
        {
            Dictionary<string, object> values = set != UserSetType.Default ? _dev.Snapshot() : null;
            if (values == null)
                return false;
            _saved[set] = values;
            return true;
        }

        public bool Restore()
        {
            _saved.TryGetValue(_current, out Dictionary<string, object> values);
            return _dev.Load(values);
        }
    }
}
