/*
 * Wraps one camera device from ThridLibray as a COM-visible control. It opens and closes the
 * device, starts and stops image acquisition, and controls triggers and stored user configuration
 * sets. It also exposes the device's named parameters as typed properties. Every member except
 * Dispose checks _Device first, so after Dispose they all throw InvalidOperationException. Frames
 * reach the caller in one of two ways: a native callback pointer handed to StartGrabbing or
 * StartGrabbingEx is wrapped in a GrabHandle kept in _Handler, which OnGrabbing calls for each
 * ImageGrabbed event; or, with no callback, the caller asks for images through GetFrame. Slow
 * device operations run on thread-pool tasks, and most of them let the caller choose whether to
 * block.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using ThridLibray;

namespace ZENREREX
{
    /// <summary>
    /// The fixed Guid gives COM clients a stable class identifier, and ClassInterfaceType.AutoDual
    /// builds a dual class interface from the public members. The public signatures below therefore
    /// form the contract that COM clients bind to, and renaming or reordering them changes that
    /// contract.
    /// </summary>
    [Guid("5C56002E-B5AF-4E2B-99AF-4E1618DA30B9")]
    [System.Security.SecurityCritical]
    [ClassInterface(ClassInterfaceType.AutoDual)]
    public class HRCamera : ActiveXControl
    {
        /// <summary>
        /// The single device this wrapper owns. The constructor sets it, and Dispose disposes it
        /// and sets it back to null. Null is the state that every member guard treats as "Device is
        /// invalid".
        /// </summary>
        private IDevice _Device;
        /// <summary>
        /// The active callback wrapper. A start method writes it on a task thread, StopGrabbing and
        /// Dispose clear it, and OnGrabbing reads it on the grab loop thread. It stays null while
        /// frames are pulled through GetFrame instead of pushed.
        /// </summary>
        private GrabHandle _Handler;

        /// <summary>
        /// Turns a native function pointer into a managed delegate and keeps the caller's opaque
        /// argument to pass back with every frame. Each constructor fills at most one of the two
        /// delegate fields, so an instance has a raw-buffer callback, a frame callback, or neither
        /// when the conversion gives null.
        /// </summary>
        class GrabHandle
        {
            GrabbedDelegate _Handle;
            GrabbedDelegateFrame _HandleFrame;
            /// <summary>
            /// The caller's opaque value. It is not read here; it is handed back unchanged as the
            /// first argument of every callback.
            /// </summary>
            IntPtr _Param;

            /// <summary>
            /// Builds the raw-buffer callback used by StartGrabbing. The pointer must be non-zero,
            /// because Marshal.GetDelegateForFunctionPointer throws on IntPtr.Zero. The start
            /// methods only reach this constructor when the pointer is not zero.
            /// </summary>
            public GrabHandle(IntPtr handle, IntPtr param)
            {
                GrabbedDelegate d = Marshal.GetDelegateForFunctionPointer(handle, typeof(GrabbedDelegate)) as GrabbedDelegate;
                if (d != null)
                {
                    _Handle = new GrabbedDelegate(d);
                    _Param = param;
                }
            }
            /// <summary>
            /// StartGrabbingEx calls this overload to get the frame-style callback. That callback
            /// receives one HRFrame built from the grab result instead of separate buffer, size and
            /// dimension arguments.
            /// </summary>
            public GrabHandle(IntPtr handle, IntPtr param,bool bFrame)
            {
                GrabbedDelegateFrame d = Marshal.GetDelegateForFunctionPointer(handle, typeof(GrabbedDelegateFrame)) as GrabbedDelegateFrame;
                if (d != null)
                {
                    _HandleFrame = new GrabbedDelegateFrame(d);
                    _Param = param;
                }
            }
            /// <summary>
            /// True when either constructor produced a delegate. Notify does nothing for an
            /// instance where both fields are still null.
            /// </summary>
            public bool Valid { get { return _Handle != null||_HandleFrame!=null; } }

            /// <summary>
            /// Called once per grabbed frame from OnGrabbing, on the grab loop thread. The raw
            /// callback gets the buffer pointer, byte size, width and height read straight from the
            /// grab result. The frame callback gets a newly built HRFrame instead. The raw branch
            /// is checked first, but because each constructor sets only one field, just one branch
            /// can apply to a given instance.
            /// </summary>
            public void Notify(IGrabbedRawData e)
            {
                if (Valid)
                {
                    if(_Handle!=null)
                         _Handle(_Param, e.Raw, e.ImageSize, e.Width, e.Height);
                    else if (_HandleFrame != null)
                    {
                        // A new HRFrame is created for every frame, so the native callback sees a
                        // separate object each time, never one reused across frames.
                        HRFrame frame = new HRFrame(e);
                        _HandleFrame(_Param, frame);
                    }
                }
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly can create an HRCamera around an IDevice.
        /// Passing a null device gives an object on which every guarded member throws
        /// InvalidOperationException.
        /// </summary>
        internal HRCamera(IDevice device)
        {
            _Device = device;
        }
        
        /// <summary>
        /// Returns at once if the device is already open. Otherwise a task opens it and, only when
        /// Open reports success, sets the pixel format to "Mono8". Each successful open therefore
        /// replaces any pixel format chosen earlier through ImagePixelFormat. With isWait false the
        /// method returns before the open finishes, so IsOpen may still read false right after the
        /// call.
        /// </summary>
        public void Open(bool isWait)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            if (_Device.IsOpen)
            {
                return;
            }

            Task task = new TaskFactory().StartNew(() =>
                {
                    if(_Device.Open())
                    {
                        // The using block disposes the parameter handle right after the single
                        // write. All the parameter helpers below follow the same pattern and keep
                        // no handle between calls.
                        using (IEnumParameter p = _Device.ParameterCollection[ParametrizeNameSet.ImagePixelFormat])
                        {
                            p.SetValue("Mono8");
                        }
                    }
                });

            // Without waiting, exceptions thrown inside the task never reach the caller. With
            // waiting, Task.Wait rethrows them wrapped in an AggregateException. StartGrabbing,
            // StartGrabbingEx, StopGrabbing and Close follow the same rule.
            if (isWait)
            {
                task.Wait();
            }
        }

        public bool IsOpen
        {
            get
            {
                if (_Device == null)
                {
                    throw new InvalidOperationException("Device is invalid");
                }

                return _Device.IsOpen;
            }
        }

        /// <summary>
        /// Handler for the device's ImageGrabbed event. It runs on the grab loop thread. _Handler
        /// is read once and null-checked because StopGrabbing clears it while frames may still be arriving.
        /// </summary>
        private void OnGrabbing(object sender, IGrabbedEventArg e)
        {
            GrabHandle handler = _Handler;
            if (handler != null)
                handler.Notify(e.GrabResult);
        }

        /// <summary>
        /// Returns without change if the device already reports grabbing. The IntPtr.Zero test on
        /// handler picks the mode: zero means no callback and arg is ignored; any other value is
        /// taken as a native function pointer, and arg is handed back to it with each frame. If the
        /// device is not open, the task does nothing in either mode.
        /// </summary>
        public void StartGrabbing(IntPtr handler, IntPtr arg, bool isWait)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            if (_Device.IsGrabbing)
            {
                return;
            }

            Task task = new TaskFactory().StartNew(() =>
                {
                    // With no callback, the grab is started with GrabLoop.ProvidedByUser and
                    // nothing is subscribed to ImageGrabbed. This class then delivers no frames by
                    // itself; GetFrame is the member here that waits for one.
                    if (handler == IntPtr.Zero)
                    {
                        if (_Device.IsOpen)
                        {
                            _Device.StreamGrabber.Start(GrabStrategyEnum.OneByOne, GrabLoop.ProvidedByUser);
                        }
                    }
                    else
                    {
                        if (_Device.IsOpen)
                        {
                            // _Handler is set before subscribing and before the grab loop starts,
                            // so OnGrabbing already finds the wrapper for the first frame.
                            // Reversing the order would let early frames hit the null check in
                            // OnGrabbing and be dropped.
                            _Handler = new GrabHandle(handler, arg);
                            _Device.StreamGrabber.ImageGrabbed += OnGrabbing;
                            _Device.GrabUsingGrabLoopThread();
                        }
                    }
                   
                });

            if (isWait)
            {
                task.Wait();
            }
        }

        /// <summary>
        /// Same flow and checks as StartGrabbing. The only difference is that the callback pointer
        /// is wrapped with the frame overload of GrabHandle, so the native function receives arg
        /// and an HRFrame for each image.
        /// </summary>
        public void StartGrabbingEx(IntPtr handler, IntPtr arg, bool isWait)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            if (_Device.IsGrabbing)
            {
                return;
            }

            Task task = new TaskFactory().StartNew(() =>
            {
                if (handler == IntPtr.Zero)
                {
                    if (_Device.IsOpen)
                    {
                        _Device.StreamGrabber.Start(GrabStrategyEnum.OneByOne, GrabLoop.ProvidedByUser);
                    }
                }
                else
                {
                    if (_Device.IsOpen)
                    {
                        // The extra true argument selects the GrabHandle constructor that converts
                        // the pointer to GrabbedDelegateFrame instead of GrabbedDelegate.
                        _Handler = new GrabHandle(handler, arg, true);
                        _Device.StreamGrabber.ImageGrabbed += OnGrabbing;
                        _Device.GrabUsingGrabLoopThread();
                    }
                }

            });

            if (isWait)
            {
                task.Wait();
            }
        }

        /// <summary>
        /// Synchronous pull of one frame: waits up to nTimeOut, in the device library's unit,
        /// through WaitForFrameTriggerReady. On success it fills every output and returns true; on
        /// timeout or failure it returns false and leaves all outputs untouched. The caller must
        /// supply pRaw with room for at least ImageSize bytes, pPixForamt with room for four bytes,
        /// and pBlockID and pTimeStamp with room for the decimal text of those values.
        /// </summary>
        public bool GetFrame(IntPtr pRaw, ref int nImageSize, ref int nWidth, ref int nHeight, ref int nImagePaddingX, ref int nImagePaddingY,IntPtr pPixForamt, IntPtr pBlockID, IntPtr pTimeStamp, int nTimeOut)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            IGrabbedRawData grabResult;
            if (_Device.WaitForFrameTriggerReady(out grabResult, nTimeOut))
            {
                // The image is copied into pRaw before nImageSize is written. The caller therefore
                // has to size pRaw in advance, from an earlier frame or the largest expected
                // image, not from this call's result.
                Marshal.Copy(grabResult.Image, 0, pRaw, grabResult.ImageSize);

                nImageSize = grabResult.ImageSize;
                nWidth = grabResult.Width;
                nHeight = grabResult.Height;
                byte[] byteArray;
                String str;
                // BlockID and TimeStamp are written as ASCII decimal text. For example, a BlockID
                // of 1234 becomes "1234", and the bytes 0x31 0x32 0x33 0x34 are copied to
                // pBlockID. No length or terminating byte is written with either value.
                str = grabResult.BlockID.ToString();
                byteArray = System.Text.Encoding.ASCII.GetBytes(str);
                Marshal.Copy(byteArray, 0, pBlockID, byteArray.Length);
                str = grabResult.TimeStamp.ToString();
                byteArray = System.Text.Encoding.ASCII.GetBytes(str);
                Marshal.Copy(byteArray, 0, pTimeStamp, byteArray.Length);
                // The padding values are cast to int, and only these casts narrow them for the ref
                // outputs.
                nImagePaddingX = (int)grabResult.ImagePaddingX;
                nImagePaddingY = (int)grabResult.ImagePaddingY;
                // Writes the numeric value of the pixel format enum as a four-byte integer at
                // pPixForamt.
                Marshal.WriteInt32(pPixForamt, (int)grabResult.PixelFmt);
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Returns at once if the device is not grabbing. The task acts only on an open device.
        /// </summary>
        public void StopGrabbing(bool isWait)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }
            
            if (!_Device.IsGrabbing)
            {
                return;
            }

            Task task = new TaskFactory().StartNew(() =>
            {
                if (_Device.IsOpen)
                {
                    // Unsubscribing first stops any new OnGrabbing calls from starting. Clearing
                    // _Handler next means a call already in progress, which copied the wrapper
                    // into a local, can still finish. ShutdownGrab then stops acquisition.
                    _Device.StreamGrabber.ImageGrabbed -= OnGrabbing;
                    _Handler = null;
                    _Device.ShutdownGrab();
                }
            });

            if (isWait)
            {
                task.Wait();
            }
        }

        /// <summary>
        /// Runs on the calling thread, unlike the start and stop methods. Returns false without
        /// touching the device when it is not open; otherwise it returns the stream grabber's own
        /// result for the new timeout.
        /// </summary>
        public bool setInterPacketTimeout(int nTimeout)
        {
            bool bRet = false;
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }
            if (!_Device.IsOpen)
            {
                return bRet;
            }
            bRet=_Device.StreamGrabber.setInterPacketTimeout(nTimeout);
            return bRet;
        }
        /// <summary>
        /// Reads the device state directly. The start methods check the same flag to skip a second
        /// start, and StopGrabbing checks it to skip stopping an idle device.
        /// </summary>
        public bool IsGrabbing
        {
            get
            {
                if (_Device == null)
                {
                    throw new InvalidOperationException("Device is invalid");
                }

                return _Device.IsGrabbing;
            }
        }

        /// <summary>
        /// The nested StopGrabbing runs inside the close task and always blocks until grabbing has
        /// stopped. Only then is the device closed, which keeps Close from tearing down the device
        /// under an active stream.
        /// </summary>
        public void Close(bool isWait)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            // Close does not check IsOpen first, so the device's Close is called even when the
            // device was never opened or was already closed.
            Task task = new TaskFactory().StartNew(() =>
                {
                    StopGrabbing(true);
                    _Device.Close();
                });

            if (isWait)
            {
                task.Wait();
            }
        }

        /// <summary>
        /// Runs on a task but always waits for it, so the call blocks and any device exception
        /// arrives wrapped in an AggregateException. Sets the trigger source to software;
        /// OpenLineTrigger below does the same with Line1.
        /// </summary>
        public void OpenSoftwareTrigger()
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            Task task = new TaskFactory().StartNew(() => {
                _Device.TriggerSet.Open(TriggerSourceEnum.Software);
            });

            task.Wait();
        }

        public void OpenLineTrigger()
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            Task task = new TaskFactory().StartNew(() =>
            {
                _Device.TriggerSet.Open(TriggerSourceEnum.Line1);
            });

            task.Wait();
        }

        /// <summary>
        /// Reports the device's own trigger state. It reflects OpenSoftwareTrigger, OpenLineTrigger
        /// and CloseTrigger only after those calls return, and each of them blocks until its task
        /// ends.
        /// </summary>
        public bool IsTriggerOn
        {
            get
            {
                if (_Device == null)
                {
                    throw new InvalidOperationException("Device is invalid");
                }

                return _Device.IsTriggerOn;
            }
        }

        /// <summary>
        /// Switches triggering off through the device's trigger set. Like the other trigger
        /// methods, it blocks until the task completes.
        /// </summary>
        public void CloseTrigger()
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            Task task = new TaskFactory().StartNew(() => {
                _Device.TriggerSet.Close();
            });

            task.Wait();
        }


        /// <summary>
        /// Fires one software trigger through the device's method, on a task that is always waited
        /// on. TriggerSoftware further down instead runs the TriggerSoftware command parameter
        /// directly and returns its success flag.
        /// </summary>
        public void ExecuteSoftwareTrigger()
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            Task task = new TaskFactory().StartNew(() => {
                _Device.ExecuteSoftwareTrigger();
            });

            task.Wait();
        }

        /// <summary>
        /// Blocks until the stream grabber has taken the new count. nCount is passed on unchanged,
        /// with no range check here.
        /// </summary>
        public void SetBufferCount(int nCount)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            Task task = new TaskFactory().StartNew(() => {
                _Device.StreamGrabber.SetBufferCount(nCount);
            });

            task.Wait();
        }

        /// <summary>
        /// The GetParameter and SetParameter overloads are chosen by the static type of the name
        /// from ParametrizeNameSet: boolean, integer, float, string or enum. Each one fetches the
        /// matching parameter interface from ParameterCollection, does a single read or write, and
        /// disposes the handle.
        /// </summary>
        private bool GetParameter(IBooleanName name)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IBooleanParameter p = _Device.ParameterCollection[name])
            {
                return p.GetValue();
            }
        }

        private void SetParameter(IBooleanName name, bool val)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IBooleanParameter p = _Device.ParameterCollection[name])
            {
                p.SetValue(val);
            }
        }

        /// <summary>
        /// Convert.ToInt32 narrows the device's integer value. A value outside the Int32 range
        /// makes it throw OverflowException, not wrap around.
        /// </summary>
        private int GetParameter(IIntegerName name)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IIntegraParameter p = _Device.ParameterCollection[name])
            {
                return Convert.ToInt32(p.GetValue());
            }
        }

        private void SetParameter(IIntegerName name, int val)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IIntegraParameter p = _Device.ParameterCollection[name])
            {
                p.SetValue(val);
            }
        }

        private double GetParameter(IFloatName name)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IFloatParameter p = _Device.ParameterCollection[name])
            {
                return p.GetValue();
            }
        }

        private void SetParameter(IFloatName name, double val)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IFloatParameter p = _Device.ParameterCollection[name])
            {
                p.SetValue(val);
            }
        }

        private string GetParameter(IStringName name)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IStringParameter p = _Device.ParameterCollection[name])
            {
                return p.GetValue();
            }
        }

        private void SetParameter(IStringName name, string val)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IStringParameter p = _Device.ParameterCollection[name])
            {
                p.SetValue(val);
            }
        }

        /// <summary>
        /// Joins every allowed enum entry, putting a comma after each one, the last included. For
        /// example, entries "Off" and "Continuous" give "Off,Continuous,". An enum with no entries
        /// gives an empty string.
        /// </summary>
        private string GetParameterList(IEnumName name)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IEnumParameter p = _Device.ParameterCollection[name])
            {
                
                string ret = string.Empty;
                List<string> list = p.GetAllValues();
                foreach(string s in list)
                {
                    ret += s + ",";
                }

                return ret;
            }
        }

        /// <summary>
        /// Returns the name of the current enum entry. SetParameter for enums below takes an entry
        /// name, and the matching *List property lists the names the device offers.
        /// </summary>
        private string GetParameter(IEnumName name)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IEnumParameter p = _Device.ParameterCollection[name])
            {
                return p.GetValue();
            }
        }

        private void SetParameter(IEnumName name, string val)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (IEnumParameter p = _Device.ParameterCollection[name])
            {
                p.SetValue(val);
            }
        }


        /// <summary>
        /// Each property from here on forwards to one typed helper. The ParametrizeNameSet member's
        /// type decides which overload runs, so a property's C# type follows the kind of its
        /// parameter. Every get and set goes to the device; no value is cached in this class.
        /// </summary>
        public int FrameCount
        {
            get
            {
                return GetParameter(ParametrizeNameSet.AcquisitionFrameCount);
            }
            set
            {
                SetParameter(ParametrizeNameSet.AcquisitionFrameCount, value);
            }
        }

        public double FrameRate
        {
            get
            {
                return GetParameter(ParametrizeNameSet.AcquisitionFrameRate);
            }
            set
            {
                SetParameter(ParametrizeNameSet.AcquisitionFrameRate, value);
            }
        }

        /// <summary>
        /// The *List properties return GetParameterList's comma-terminated string of the entries
        /// the matching enum property accepts.
        /// </summary>
        public string AcquisitionModeList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.AcquisitionMode);
            }
        }

        public string AcquisitionMode
        {
            get
            {
                return GetParameter(ParametrizeNameSet.AcquisitionMode);
            }
            set
            {
                SetParameter(ParametrizeNameSet.AcquisitionMode, value);
            }
        }

        public double ExposureTime
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ExposureTime);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ExposureTime, value);
            }
        }

        public string TriggerActivationList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.TriggerActivation);
            }
        }

        public string TriggerActivation
        {
            get
            {
                return GetParameter(ParametrizeNameSet.TriggerActivation);
            }
            set
            {
                SetParameter(ParametrizeNameSet.TriggerActivation, value);
            }
        }

        public double TriggerDelay
        {
            get
            {
                return GetParameter(ParametrizeNameSet.TriggerDelay);
            }
            set
            {
                SetParameter(ParametrizeNameSet.TriggerDelay, value);
            }
        }

        /// <summary>
        /// Gain reads and writes the GainRaw parameter through the float helpers, so it is a double
        /// even though the name carries the word Raw.
        /// </summary>
        public double Gain
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GainRaw);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GainRaw, value);
            }
        }

        public double Gamma
        {
            get
            {
                return GetParameter(ParametrizeNameSet.Gamma);
            }
            set
            {
                SetParameter(ParametrizeNameSet.Gamma, value);
            }
        }

        /// <summary>
        /// DeviceUserID and DeviceSerialNumber below have getters only, so this class offers no way
        /// to write them.
        /// </summary>
        public string DeviceUserID
        {
            get
            {
                return GetParameter(ParametrizeNameSet.DeviceUserID);
            }
        }

        public string DeviceSerialNumber
        {
            get
            {
                return GetParameter(ParametrizeNameSet.DeviceSerialNumber);
            }
        }

        public bool ImageReverseX
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ImageReverseX);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ImageReverseX, value);
            }
        }

        public bool ImageReverseY
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ImageReverseY);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ImageReverseY, value);
            }
        }

        public int Brightness
        {
            get
            {
                return GetParameter(ParametrizeNameSet.Brightness);
            }
            set
            {
                SetParameter(ParametrizeNameSet.Brightness, value);
            }
        }

        public string SharpnessEnableList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.SharpnessEnable);
            }
        }

        public string SharpnessEnable
        {
            get
            {
                return GetParameter(ParametrizeNameSet.SharpnessEnable);
            }
            set
            {
                SetParameter(ParametrizeNameSet.SharpnessEnable, value);
            }
        }

        public string ImagePixelFormatList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.ImagePixelFormat);
            }
        }

        /// <summary>
        /// A value set here lasts only until the next successful Open, which writes "Mono8" into
        /// this same parameter.
        /// </summary>
        public string ImagePixelFormat
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ImagePixelFormat);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ImagePixelFormat, value);
            }
        }

        public string ExposureAuto
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ExposureAuto);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ExposureAuto, value);
            }
        }

        public bool SharpnessAuto
        {
            get
            {
                return GetParameter(ParametrizeNameSet.SharpnessAuto);
            }
            set
            {
                SetParameter(ParametrizeNameSet.SharpnessAuto, value);
            }
        }

        public int Sharpness
        {
            get
            {
                return GetParameter(ParametrizeNameSet.Sharpness);
            }
            set
            {
                SetParameter(ParametrizeNameSet.Sharpness, value);
            }
        }

        public int Contrast
        {
            get
            {
                return GetParameter(ParametrizeNameSet.Contrast);
            }
            set
            {
                SetParameter(ParametrizeNameSet.Contrast, value);
            }
        }

        public int Saturation
        {
            get
            {
                return GetParameter(ParametrizeNameSet.Saturation);
            }
            set
            {
                SetParameter(ParametrizeNameSet.Saturation, value);
            }
        }

        public bool AcquisitionFrameRateEnable
        {
            get
            {
                return GetParameter(ParametrizeNameSet.AcquisitionFrameRateEnable);
            }
            set
            {
                SetParameter(ParametrizeNameSet.AcquisitionFrameRateEnable, value);
            }
        }

        public string ContrastModeList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.ContrastMode);
            }
        }

        public string ContrastMode
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ContrastMode);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ContrastMode, value);
            }
        }

        public int ContrastThreshold
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ContrastThreshold);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ContrastThreshold, value);
            }
        }

        public string DenoisingModeList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.DenoisingMode);
            }
        }

        public string DenoisingMode
        {
            get
            {
                return GetParameter(ParametrizeNameSet.DenoisingMode);
            }
            set
            {
                SetParameter(ParametrizeNameSet.DenoisingMode, value);
            }
        }

        public int Denoising
        {
            get
            {
                return GetParameter(ParametrizeNameSet.Denoising);
            }
            set
            {
                SetParameter(ParametrizeNameSet.Denoising, value);
            }
        }

        public bool AcquisitionLineRateEnable
        {
            get
            {
                return GetParameter(ParametrizeNameSet.AcquisitionLineRateEnable);
            }
            set
            {
                SetParameter(ParametrizeNameSet.AcquisitionLineRateEnable, value);
            }
        }

        public double AcquisitionLineRate
        {
            get
            {
                return GetParameter(ParametrizeNameSet.AcquisitionLineRate);
            }
            set
            {
                SetParameter(ParametrizeNameSet.AcquisitionLineRate, value);
            }
        }


        public double BalanceRatio
        {
            get
            {
                return GetParameter(ParametrizeNameSet.BalanceRatio);
            }
            set
            {
                SetParameter(ParametrizeNameSet.BalanceRatio, value);
            }
        }

        public string BalanceRatioSelector
        {
            get
            {
                return GetParameter(ParametrizeNameSet.BalanceRatioSelector);
            }
            set
            {
                SetParameter(ParametrizeNameSet.BalanceRatioSelector, value);
            }
        }

        public string BalanceRatioSelectorList
        {
            get 
            {
                return GetParameterList(ParametrizeNameSet.BalanceRatioSelector);
            }
        }

        public string BalanceWhiteAuto
        {
            get
            {
                return GetParameter(ParametrizeNameSet.BalanceWhiteAuto);
            }
            set
            {
                SetParameter(ParametrizeNameSet.BalanceWhiteAuto, value);
            }
        }

        public string BalanceWhiteAutoList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.BalanceWhiteAuto);
            }
        }


        public int BlackLevel
        {
            get
            {
                return GetParameter(ParametrizeNameSet.BlackLevel);
            }
            set
            {
                SetParameter(ParametrizeNameSet.BlackLevel, value);
            }
        }

        public string BlackLevelAuto
        {
            get
            {
                return GetParameter(ParametrizeNameSet.BlackLevelAuto);
            }
            set
            {
                SetParameter(ParametrizeNameSet.BlackLevelAuto, value);
            }
        }

        public string BlackLevelAutoList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.BlackLevelAuto);
            }
        }

        public string BlackLevelSelector
        {
            get
            {
                return GetParameter(ParametrizeNameSet.BlackLevelSelector);
            }
            set
            {
                SetParameter(ParametrizeNameSet.BlackLevelSelector, value);
            }
        }

        public string BlackLevelSelectorList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.BlackLevelSelector);
            }
        }

        public int Digitalshift
        {
            get
            {
                return GetParameter(ParametrizeNameSet.Digitalshift);
            }
            set
            {
                SetParameter(ParametrizeNameSet.Digitalshift, value);
            }
        }

        public string ExposureMode
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ExposureMode);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ExposureMode, value);
            }
        }

        public string ExposureModeList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.ExposureMode);
            }
        }

        public string GainAuto
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GainAuto);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GainAuto, value);
            }
        }

        public string GainAutoList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.GainAuto);
            }
        }


        /// <summary>
        /// The GevCurrentIPConfiguration flags are booleans. The Gev persistent address, gateway
        /// and subnet properties that follow pass their strings to the device as given, with no
        /// format check here.
        /// </summary>
        public bool GevCurrentIPConfigurationDHCP
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GevCurrentIPConfigurationDHCP);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GevCurrentIPConfigurationDHCP, value);
            }
        }

        public bool GevCurrentIPConfigurationPersistentIP
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GevCurrentIPConfigurationPersistentIP);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GevCurrentIPConfigurationPersistentIP, value);
            }
        }

        public bool GevGVCPHeartbeatDisable
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GevGVCPHeartbeatDisable);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GevGVCPHeartbeatDisable, value);
            }
        }

        public string GevPersistentDefaultGateway
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GevPersistentDefaultGateway);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GevPersistentDefaultGateway, value);
            }
        }

        public string GevPersistentIPAddress
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GevPersistentIPAddress);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GevPersistentIPAddress, value);
            }
        }

        public string GevPersistentSubnetMask
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GevPersistentSubnetMask);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GevPersistentSubnetMask, value);
            }
        }

        /// <summary>
        /// GevSCPD and GevSCPSPacketSize use the integer helpers, so reads are narrowed to Int32
        /// and can throw OverflowException.
        /// </summary>
        public int GevSCPD
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GevSCPD);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GevSCPD, value);
            }
        }

        public int GevSCPSPacketSize
        {
            get
            {
                return GetParameter(ParametrizeNameSet.GevSCPSPacketSize);
            }
            set
            {
                SetParameter(ParametrizeNameSet.GevSCPSPacketSize, value);
            }
        }

        public int Hue
        {
            get
            {
                return GetParameter(ParametrizeNameSet.Hue);
            }
            set
            {
                SetParameter(ParametrizeNameSet.Hue, value);
            }
        }

        public int ImageHeight
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ImageHeight);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ImageHeight, value);
            }
        }

        public int ImageWidth
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ImageWidth);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ImageWidth, value);
            }
        }

        public int ImageOffsetX
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ImageOffsetX);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ImageOffsetX, value);
            }
        }

        public int ImageOffsetY
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ImageOffsetY);
            }
            set
            {
                SetParameter(ParametrizeNameSet.ImageOffsetY, value);
            }
        }

        public double IOLineDebouncerTimeAbs
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOLineDebouncerTimeAbs);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOLineDebouncerTimeAbs, value);
            }
        }

        public bool IOLineInverter
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOLineInverter);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOLineInverter, value);
            }
        }


        public string IOLineMode
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOLineMode);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOLineMode, value);
            }
        }

        public string IOLineModeList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.IOLineMode);
            }
        }

        public string IOLineSelector
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOLineSelector);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOLineSelector, value);
            }
        }

        public string IOLineSelectorList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.IOLineSelector);
            }
        }

        public string IOLineSource
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOLineSource);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOLineSource, value);
            }
        }

        public string IOLineSourceList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.IOLineSource);
            }
        }

        public bool IOLineStatus
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOLineStatus);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOLineStatus, value);
            }
        }

        /// <summary>
        /// IOLineStatusAll carries all line states as one integer through the integer helpers,
        /// while IOLineStatus above is a single boolean.
        /// </summary>
        public int IOLineStatusAll
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOLineStatusAll);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOLineStatusAll, value);
            }
        }


        public string IOUserOutputSelector
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOUserOutputSelector);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOUserOutputSelector, value);
            }
        }

        public string IOUserOutputSelectorList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.IOUserOutputSelector);
            }
        }

        public bool IOUserOutputValue
        {
            get
            {
                return GetParameter(ParametrizeNameSet.IOUserOutputValue);
            }
            set
            {
                SetParameter(ParametrizeNameSet.IOUserOutputValue, value);
            }
        }

        public double LineDebouncingPeriod
        {
            get
            {
                return GetParameter(ParametrizeNameSet.LineDebouncingPeriod);
            }
            set
            {
                SetParameter(ParametrizeNameSet.LineDebouncingPeriod, value);
            }
        }

        public string LineDetectionLevel
        {
            get
            {
                return GetParameter(ParametrizeNameSet.LineDetectionLevel);
            }
            set
            {
                SetParameter(ParametrizeNameSet.LineDetectionLevel, value);
            }
        }

        public string LineDetectionLevelList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.LineDetectionLevel);
            }
        }

        /// <summary>
        /// Read-only: the float value the device reports. No setter exists for it.
        /// </summary>
        public double ResultingFrameRateAbs
        {
            get
            {
                return GetParameter(ParametrizeNameSet.ResultingFrameRateAbs);
            }
        }

        public string TriggerMode
        {
            get
            {
                return GetParameter(ParametrizeNameSet.TriggerMode);
            }
            set
            {
                SetParameter(ParametrizeNameSet.TriggerMode, value);
            }
        }

        public string TriggerModeList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.TriggerMode);
            }
        }

        public string TriggerSelector
        {
            get
            {
                return GetParameter(ParametrizeNameSet.TriggerSelector);
            }
            set
            {
                SetParameter(ParametrizeNameSet.TriggerSelector, value);
            }
        }

        public string TriggerSelectorList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.TriggerSelector);
            }
        }

        /// <summary>
        /// Runs synchronously on the calling thread and returns the command parameter's Execute
        /// result. The handle is disposed afterward, as in the helpers.
        /// </summary>
        public bool TriggerSoftware()
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            using (ICommandParameter p = _Device.ParameterCollection[ParametrizeNameSet.TriggerSoftware])
            {
                return p.Execute();
            }
        }

        public string TriggerSource
        {
            get
            {
                return GetParameter(ParametrizeNameSet.TriggerSource);
            }
            set
            {
                SetParameter(ParametrizeNameSet.TriggerSource, value);
            }
        }

        public string TriggerSourceList
        {
            get
            {
                return GetParameterList(ParametrizeNameSet.TriggerSource);
            }
        }

        /// <summary>
        /// The getter returns the numeric value of whatever user set is current, with no
        /// restriction on which one. The setter accepts only the numeric values of
        /// UserSetType.User1 and User2; any other value throws ArgumentException before the device
        /// is touched.
        /// </summary>
        public int CurrentConfig
        {
            get 
            { 
                if (_Device == null)
                {
                    throw new InvalidOperationException("Device is invalid");
                }
                return (int)_Device.UserSet.Current;
            }
            set
            {
                if (_Device == null)
                {
                    throw new InvalidOperationException("Device is invalid");
                }
                if (value != (int)UserSetType.User1 && value != (int)UserSetType.User2)
                    throw new ArgumentException();

                _Device.UserSet.Current = (UserSetType)value;
            }
        }

        /// <summary>
        /// Uses the same User1-or-User2 check as CurrentConfig, then returns the device's own
        /// success flag for the save.
        /// </summary>
        public bool SaveConfig(int type)
        {
            if (_Device == null)
            {
                throw new InvalidOperationException("Device is invalid");
            }

            if (type != (int)UserSetType.User1 && type != (int)UserSetType.User2)
                throw new ArgumentException();

            return _Device.UserSet.Save((UserSetType)type);
        }

        /// <summary>
        /// Takes no set argument and returns the device's result unchanged. Which stored set is
        /// restored is decided by the device, not by this class.
        /// </summary>
        public bool RestoreConfig()
        {
            if(_Device==null)
            {
                throw new InvalidOperationException("Device is invalid");
            }
            
            return _Device.UserSet.Restore();
        }

        /// <summary>
        /// Disposes the device and sets it to null, so every later guarded call throws
        /// InvalidOperationException and a second Dispose skips the device. Clearing _Handler makes
        /// OnGrabbing ignore any frame events still raised afterward.
        /// </summary>
        public virtual void Dispose()
        {
            if (_Device != null)
            {
                _Device.Dispose();
                _Device = null;
            }

            _Handler = null;
        }
    }
}
