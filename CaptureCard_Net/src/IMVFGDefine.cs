using System;
using System.Runtime.InteropServices;

namespace CaptureCard_Net
{
    //  系统相关接口
    public class IMVFGDefine
    {
        // 设备接口类型
        public enum IMV_FG_EInterfaceType
        {
            /// <summary>
            /// The interface types are single-bit flags, so several can be ORed together into one
            /// filter value.
            /// </summary>
            typeGigEInterface = 1 << 0,           // Gige接口
            typeU3vInterface = 1 << 1,            // U3V接口
            typeCLInterface = 1 << 2,             // CameraLink接口
            typeCXPInterface = 1 << 3,            // CoaXpress接口
            typeInterfaceAll = 0x00000000,        // 所有类型接口
            /// <summary>
            /// The unchecked cast makes this value -1 as an int, with all bits set.
            /// typeInterfaceAll is 0, not the OR of the flags above, so it must be tested by
            /// equality and not by bit masking.
            /// </summary>
            typeUndefinedInterface = unchecked((int)0xffffffff)     // 无效接口
        }

        // Grabbing strategies for multiple buffers
        public enum IMV_FG_EGrabStrategy
        {
            IMV_FG_GRAB_STRARTEGY_SEQUENTIAL = 0,     // Grabbed in order received, default
            IMV_FG_GRAB_STRARTEGY_LATEST_IMAGE = 1,   // Get most recent image, outdated images will be discarded
            IMV_FG_GRAB_STRARTEGY_UPCOMING_IMAGE = 2, // Waiting for an upcoming image, outdated images will be discarded
            /// <summary>
            /// Value 3 is a sentinel, not a usable grabbing strategy.
            /// </summary>
            IMV_FG_GRAB_STRARTEGY_UNDEFINED = 3
        }

        // CameraLink board mode
        public enum ECLBoardMode
        {
            FULL_MODE = 0,
            DUAL_BASE_MODE = 1,
            DUAL_FULL_MODE = 2,
            QUAD_BASE_MODE = 3,
            /// <summary>
            /// 0xFF marks an undefined mode, kept apart from the 0 to 3 board modes.
            /// </summary>
            TYPE_UNDEFINED = 0xFF,
        };

         [StructLayout(LayoutKind.Sequential)]
        public unsafe struct IMV_CL_INTERFACE_INFO
        {
            /// <summary>
            /// The mode enum marshals as a 4-byte int, matching the native field that precedes
            /// nPCIEInfo.
            /// </summary>
            public ECLBoardMode nInterfaceMode;     // nInterfaceMode

            public uint nPCIEInfo;                  // nPCIEInfo

            /// <summary>
            /// A fixed buffer keeps the reserved block inline and the struct free of object
            /// references, so it can share the union's offset 0 with the reserved words.
            /// </summary>
            public fixed uint nReserved[64];        // nReserved
        };

        /// <summary>
        /// This explicit layout overlays a CameraLink description on a 128-uint reserved block at
        /// offset 0. The reserved array sets the union's native size at 128 * 4 = 512 bytes, so the
        /// overlaid struct must never grow past that. New members of this union also belong at
        /// FieldOffset 0.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        public unsafe struct InterfaceInfo{
            [FieldOffset(0)]
            public fixed uint nReserved[128];

            [FieldOffset(0)]
            public IMV_CL_INTERFACE_INFO CLInterfaceInfo;
        };

        // Interface info
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IMV_FG_INTERFACE_INFO
        {
            public IMV_FG_EInterfaceType nInterfaceType;                    // Interface type

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] nInterfaceReserved;                         // Reserved bytes

            /// <summary>
            /// ByValTStr embeds a fixed 256-byte ANSI buffer inline, with the terminator counted in
            /// that length. A stored string therefore holds at most 255 characters, and longer text
            /// is truncated when marshalled.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string interfaceKey;       // Interface key

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string interfaceName;                                      // Interface name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string serialNumber;       // Interface serial number

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string vendorName;         // Interface vendor name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string modelName;                                          // Interface model name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string manufactureInfo;    // Grabber version info

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string deviceVersion;      // Grabber dll version info

            /// <summary>
            /// The 1280 reserved bytes fill space in the native layout. Removing or resizing them
            /// shifts every later field.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1280)]
            public byte[] interfaceReserved;                         // Reserved bytes
            /// <summary>
            /// The union is the last field, so every fixed-size member above must keep its order
            /// and length for the union to land at the native offset.
            /// </summary>
            public InterfaceInfo InterfaceInfo;
        };

        // Interface info list
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_INTERFACE_INFO_LIST
        {
            public uint nInterfaceNum;                    // Interface number

            /// <summary>
            /// This points to native memory holding nInterfaceNum entries. Each entry must be read
            /// with Marshal.PtrToStructure, stepping by Marshal.SizeOf of the entry struct. When
            /// the count is zero, no entry may be read.
            /// </summary>
            public IntPtr pInterfaceInfoList;           // Interface infomation list pointer
        };

        // 设备类型
        public enum IMV_FG_EDeviceType
        {
            IMV_FG_TYPE_GIGE_DEVICE = 0,        // Gige device
            IMV_FG_TYPE_U3V_DEVICE,                 // USB3Vision device
            IMV_FG_TYPE_CL_DEVICE,                  // CameraLink device
            IMV_FG_TYPE_CXP_DEVICE,                 // CoaXpress device
            /// <summary>
            /// Device types count up from 0. The undefined marker 0xFF sits outside that range.
            /// </summary>
            IMV_FG_TYPE_UNDEFINED_DEVICE = 0xFF //Undefined device
        }


        // Camera info
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IMV_FG_DEVICE_INFO
        {
            // Common information
            public IMV_FG_EDeviceType nDeviceType;      // Device type

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] nReserved;                    // Reserved bytes

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string cameraKey;                    // Device Id

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string cameraName;                   // Device name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string serialNumber;                 // Device serial number

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string vendorName;                   // Device vendor name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string modelName;                    // Device model name

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string manufactureInfo;              // Image output version info

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string deviceVersion;                // Camera dll version info

            /// <summary>
            /// These reserved bytes fix the offset of the embedded interface info that follows, so
            /// they must stay at 1280.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 1280)]
            public byte[] cameraReserved;               // Reserved bytes

            /// <summary>
            /// The interface description is embedded by value, not by pointer, so each device entry
            /// carries its full interface block.
            /// </summary>
            public IMV_FG_INTERFACE_INFO FGInterfaceInfo; // Interface info
        }

        // Device info list
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_DEVICE_INFO_LIST
        {
            public uint nDevNum;                  // Device number

            /// <summary>
            /// This holds nDevNum device entries in native memory. The same stepping rule applies,
            /// and no entry may be read when the count is zero.
            /// </summary>
            public IntPtr pDeviceInfoList;      // Device information list pointer
        }

           // Create handle mode
        public enum IMV_FG_ECreateHandleMode
        {
            IMV_FG_MODE_BY_INDEX = 0,           // Create by index
            IMV_FG_MODE_BY_CAMERAKEY,
            IMV_FG_MODE_BY_DEVICE_USERID,
            IMV_FG_MODE_BY_IPADDRESS,
        }

        // Feature type
        public enum IMV_FG_EFeatureType
        {
            /// <summary>
            /// Feature types live in the top nibble. The low bits are left clear.
            /// </summary>
            IMV_FG_FEATURE_INT = 0x10000000,    // Integer type
            IMV_FG_FEATURE_FLOAT = 0x20000000,  // Floating type
            IMV_FG_FEATURE_ENUM = 0x30000000,   // Enum type
            IMV_FG_FEATURE_BOOL = 0x40000000,   // Boolean type
            IMV_FG_FEATURE_STRING = 0x50000000, // String type
            IMV_FG_FEATURE_COMMAND = 0x60000000,    // Command type
            IMV_FG_FEATURE_GROUP = 0x70000000,  // Group type
            /// <summary>
            /// 0x80000000 exceeds int.MaxValue. The unchecked cast stores it as a negative int, and
            /// 0x90000000 below is stored the same way.
            /// </summary>
            IMV_FG_FEATURE_REG = unchecked((int)0x80000000),    // Reg type
            IMV_FG_FEATURE_UNDEFINED = unchecked((int)0x90000000)// Undefined type
        }

        // Connect event type
        public enum IMV_FG_EVType
        {
            IMV_FG_OFFLINE = 0,                 // Offline
            IMV_FG_ONLINE,                      // Online
        }

        // Connect event
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_SConnectArg
        {
            public IMV_FG_EVType eventMsg;         // Event type

            /// <summary>
            /// The 10 reserved uints must be present with exactly 10 elements whenever this struct
            /// is marshalled out to native code.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] nReserve;                 // Reserved
        };

        // Connect event callback definition
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate void IMV_FG_ConnectCallBack(ref IMV_FG_SConnectArg pConnectArg, IntPtr pUser);

        // Event types of message channel
        public enum MsgChannelEvent
        {
            IMV_FG_MSG_EVENT_ID_EXPOSURE_END = 0x9001,   // Message event type: exposure end
            IMV_FG_MSG_EVENT_ID_FRAME_TRIGGER,           // Message event type: frame trigger
            IMV_FG_MSG_EVENT_ID_FRAME_START,             // Message event type: frame start
            IMV_FG_MSG_EVENT_ID_ACQ_START,               // Message event type: acquisition start
            IMV_FG_MSG_EVENT_ID_ACQ_TRIGGER,             // Message event type: acquisition trigger
            IMV_FG_MSG_EVENT_ID_DATA_READ_OUT,           // Message event type: data read out
            IMV_FG_MSG_EVENT_ID_FRAME_END,               // Message event type: frame end
            IMV_FG_MSG_EVENT_ID_FRAMEACTIVE_START,       // Message event type: frame active start
            IMV_FG_MSG_EVENT_ID_FRAMEACTIVE_END,         // Message event type: frame active end
            IMV_FG_MSG_EVENT_ID_FIRST_LINE,              // Message event type: frame first line valid
            IMV_FG_MSG_EVENT_ID_LAST_LINE,               // Message event type: frame last line valid
        }

        // Message channel event
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_SMsgEventArg
        {
            /// <summary>
            /// The event ID is one of the MsgChannelEvent values, which start at 0x9001 and
            /// increase by one.
            /// </summary>
            public ushort eventId;              // Event ID, Description content into Channel event type

            // Channel Index, CL:(0-N), CXP:(0-N), U3V:(0-0xFFFF), Gige(0-65535)
            public ushort channelId;

            // Frame number, correspond with the frame number of the image 
            public ulong blockId;

            public ulong timeStamp;             // Device timestamp, unit ns, need equipment supports

            /// <summary>
            /// Check for a null pointer before reading. When it is null, nEventDataSize carries no
            /// data to copy.
            /// </summary>
            public IntPtr pEventData;           // Event data, NULL if no event data is available

            public uint nEventDataSize;         // Size of the event data in bytes

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] nReserve;             // Reserved bytes
        };

        // Message channel callback definition
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate void IMV_FG_MsgChannelCallBack(ref IMV_FG_SMsgEventArg pMsgEventArg, IntPtr pUser);

        // Pixel type
        public enum IMV_FG_EPixelType
        {
            /// <summary>
            /// Every pixel type below packs three parts into one int. The top byte is the mono or
            /// color mask. Bits 16 to 23 hold the bits each pixel occupies. The low 16 bits hold an
            /// id. For example, Mono8 = 0x01000000 | 0x00080000 | 0x0001 = 0x01080001. These values
            /// cross to native code unchanged, so none of them may be renumbered.
            /// </summary>
            IMV_FG_PIXEL_TYPE_Undefined = -1,    // Undefined pixel type
            /// <summary>
            /// The 1-, 2- and 4-bit mono types put 1, 2 and 4 in the occupied-bits field. These are
            /// sub-byte pixels, so buffer sizes cannot be computed as width * height * whole bytes.
            /// </summary>
            IMV_FG_PIXEL_TYPE_Mono1p = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY1BIT | 0x0037),  // Mono 1p
            IMV_FG_PIXEL_TYPE_Mono2p = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY2BIT | 0x0038),  // Mono 2p
            IMV_FG_PIXEL_TYPE_Mono4p = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY4BIT | 0x0039),  // Mono 4p
            IMV_FG_PIXEL_TYPE_Mono8 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY8BIT | 0x0001),    // Mono 8
            IMV_FG_PIXEL_TYPE_Mono8S = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY8BIT | 0x0002),   // Mono 8(Signed)
            /// <summary>
            /// Unpacked 10-, 12- and 14-bit mono data occupies 16 bits per pixel, which is 2 bytes.
            /// A 640x480 Mono10 frame therefore needs 640 * 480 * 2 = 614400 bytes.
            /// </summary>
            IMV_FG_PIXEL_TYPE_Mono10 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0003),  // Mono 10
            /// <summary>
            /// Packed types declare 12 occupied bits per pixel, so two pixels share 3 bytes. A
            /// 640x480 Mono12Packed frame needs 640 * 480 * 12 / 8 = 460800 bytes.
            /// </summary>
            IMV_FG_PIXEL_TYPE_Mono10Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x0004),   // Mono 10(packed)
            IMV_FG_PIXEL_TYPE_Mono12 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0005),  // Mono 12
            IMV_FG_PIXEL_TYPE_Mono12Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x0006),   // Mono 12(packed)
            IMV_FG_PIXEL_TYPE_Mono14 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0025),  // Mono 14
            IMV_FG_PIXEL_TYPE_Mono16 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0007),  // Mono 16

            IMV_FG_PIXEL_TYPE_BayGR8 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY8BIT | 0x0008),    // BayerGR 8
            IMV_FG_PIXEL_TYPE_BayRG8 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY8BIT | 0x0009),    // BayerRG 8
            IMV_FG_PIXEL_TYPE_BayGB8 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY8BIT | 0x000A),    // BayerGB 8
            IMV_FG_PIXEL_TYPE_BayBG8 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY8BIT | 0x000B),    // BayerBG 8
            IMV_FG_PIXEL_TYPE_BayGR10 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x000C),    // BayerGR 10
            IMV_FG_PIXEL_TYPE_BayRG10 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x000D),    // BayerRG 10
            IMV_FG_PIXEL_TYPE_BayGB10 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x000E),    // BayerGB 10
            IMV_FG_PIXEL_TYPE_BayBG10 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x000F),    // BayerBG 10
            IMV_FG_PIXEL_TYPE_BayGR12 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0010),    // BayerGR 12
            IMV_FG_PIXEL_TYPE_BayRG12 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x00011),   // BayerRG 12
            IMV_FG_PIXEL_TYPE_BayGB12 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0012),    // BayerGB 12
            IMV_FG_PIXEL_TYPE_BayBG12 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0013),    // BayerBG 12
            IMV_FG_PIXEL_TYPE_BayGR10Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x0026), // BayerGR 10(packed)
            IMV_FG_PIXEL_TYPE_BayRG10Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x0027), // BayerRG 10(packed)
            IMV_FG_PIXEL_TYPE_BayGB10Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x0028), // BayerGB 10(packed)
            IMV_FG_PIXEL_TYPE_BayBG10Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x0029), // BayerBG 10(packed)
            IMV_FG_PIXEL_TYPE_BayGR12Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x002A), // BayerGR 12(packed)
            IMV_FG_PIXEL_TYPE_BayRG12Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x002B), // BayerRG 12(packed)
            IMV_FG_PIXEL_TYPE_BayGB12Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x002C), // BayerGB 12(packed)
            IMV_FG_PIXEL_TYPE_BayBG12Packed = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x002D), // BayerBG 12(packed)
            IMV_FG_PIXEL_TYPE_BayGR16 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x002E), // BayerGR 16
            IMV_FG_PIXEL_TYPE_BayRG16 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x002F), // BayerRG 16
            IMV_FG_PIXEL_TYPE_BayGB16 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0030), // BayerGB 16
            IMV_FG_PIXEL_TYPE_BayBG16 = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0031), // BayerBG 16

            /// <summary>
            /// The color types use the 0x02000000 mask. RGB8 occupies 24 bits per pixel, 3 bytes,
            /// so a 640x480 frame takes 921600 bytes.
            /// </summary>
            IMV_FG_PIXEL_TYPE_RGB8 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY24BIT | 0x0014),       // RGB 8
            IMV_FG_PIXEL_TYPE_BGR8 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY24BIT | 0x0015),     // BGR 8
            IMV_FG_PIXEL_TYPE_RGBA8 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY32BIT | 0x0016),    // RGBA 8
            IMV_FG_PIXEL_TYPE_BGRA8 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY32BIT | 0x0017),   // BGRA 8
            /// <summary>
            /// The 10-, 12- and 16-bit RGB types occupy 48 bits per pixel, which is 6 bytes.
            /// </summary>
            IMV_FG_PIXEL_TYPE_RGB10 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY48BIT | 0x0018),   // RGB 10
            IMV_FG_PIXEL_TYPE_BGR10 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY48BIT | 0x0019),   // BGR 10
            IMV_FG_PIXEL_TYPE_RGB12 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY48BIT | 0x001A),   // RGB 12
            IMV_FG_PIXEL_TYPE_BGR12 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY48BIT | 0x001B),   // BGR 12
            IMV_FG_PIXEL_TYPE_RGB16 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY48BIT | 0x0033),   // RGB 16
            IMV_FG_PIXEL_TYPE_RGB10V1Packed = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY32BIT | 0x001C),   // RGB 10 V1 Packed
            IMV_FG_PIXEL_TYPE_RGB10P32 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY32BIT | 0x001D),   // RGB 10P32
            IMV_FG_PIXEL_TYPE_RGB12V1Packed = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY36BIT | 0x0034),    // RGB 12 V1 Packed
            IMV_FG_PIXEL_TYPE_RGB565P = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0035),   // RGB 565P
            IMV_FG_PIXEL_TYPE_BGR565P = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0036),   // BGR 565P

            /// <summary>
            /// YUV411 occupies 12 bits per pixel. A 640x480 frame takes 640 * 480 * 12 / 8 = 460800
            /// bytes.
            /// </summary>
            IMV_FG_PIXEL_TYPE_YUV411_8_UYYVYY = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x001E),   // YUV411 8(UYYVYY)
            IMV_FG_PIXEL_TYPE_YUV422_8_UYVY = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x001F),     // YUV422 8(UYVY)
            IMV_FG_PIXEL_TYPE_YUV422_8 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0032),          // YUV422 8
            IMV_FG_PIXEL_TYPE_YUV8_UYV = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY24BIT | 0x0020),          // YUV8(UYV)
            IMV_FG_PIXEL_TYPE_YCbCr8CbYCr = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY24BIT | 0x003A),      // YCBCR8(CBYCR)
            IMV_FG_PIXEL_TYPE_YCbCr422_8 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x003B),       // YCBCR422 8
            IMV_FG_PIXEL_TYPE_YCbCr422_8_CbYCrY = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0043),   // YCBCR422 8(CBYCRY)
            IMV_FG_PIXEL_TYPE_YCbCr411_8_CbYYCrYY = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x003C),// YCBCR411 8(CBYYCRYY)
            IMV_FG_PIXEL_TYPE_YCbCr601_8_CbYCr = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY24BIT | 0x003D),   // YCBCR601 8(CBYCR)
            IMV_FG_PIXEL_TYPE_YCbCr601_422_8 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x003E),    // YCBCR601 422 8
            IMV_FG_PIXEL_TYPE_YCbCr601_422_8_CbYCrY = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0044),// YCBCR601 422 8(CBYCRY)
            IMV_FG_PIXEL_TYPE_YCbCr601_411_8_CbYYCrYY = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x003F),   // YCBCR601 411 8(CBYYCRYY)
            IMV_FG_PIXEL_TYPE_YCbCr709_8_CbYCr = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY24BIT | 0x0040),   // YCBCR709 8(CBYCR)
            IMV_FG_PIXEL_TYPE_YCbCr709_422_8 = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0041),    // YCBCR709 422 8
            IMV_FG_PIXEL_TYPE_YCbCr709_422_8_CbYCrY = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY16BIT | 0x0045),  // YCBCR709 422 8(CBYCRY)
            IMV_FG_PIXEL_TYPE_YCbCr709_411_8_CbYYCrYY = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x0042),  // YCBCR709 411 8(CBYYCRYY)
            IMV_FG_PIXEL_TYPE_RGB8Planar = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY24BIT | 0x0021),  // RGB8 Planar
            IMV_FG_PIXEL_TYPE_RGB10Planar = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY48BIT | 0x0022),    // RGB10 Planar
            IMV_FG_PIXEL_TYPE_RGB12Planar = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY48BIT | 0x0023),    // RGB12 Planar
            IMV_FG_PIXEL_TYPE_RGB16Planar = (int)(IMV_FG_GVSP_PIX_COLOR | IMV_FG_GVSP_PIX_OCCUPY48BIT | 0x0024), // RGB16 Planar
            IMV_FG_PIXEL_TYPE_BayRG10p = (int)(IMV_FG_GVSP_PIX_MONO | 0x000A0000 | 0x0058),  // BayerRG10p V1
            IMV_FG_PIXEL_TYPE_BayRG12p = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY12BIT | 0x0059),   // BayerRG12p V1
            IMV_FG_PIXEL_TYPE_Mono1c = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY32BIT | 0x00FF),  // Mono 1c
            IMV_FG_PIXEL_TYPE_Mono1e = (int)(IMV_FG_GVSP_PIX_MONO | IMV_FG_GVSP_PIX_OCCUPY8BIT | 0x0FFF),  // Mono 1e
        }

        /// Error list
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_ErrorList
        {
            public uint nParamCnt;                      // Number of parameters

            /// <summary>
            /// The error list is embedded inline: 128 fixed 256-byte strings. Only the first
            /// nParamCnt entries are meaningful.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = IMV_FG_MAX_ERROR_LIST_NUM)]
            public IMV_FG_String[] paramNameList;                    // Parameters name list
        }

        /// <summary>
        /// This wrapper exists so that an array of fixed-length strings can be marshalled inline. A
        /// plain string array cannot be a ByValArray of ByValTStr.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IMV_FG_String
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string str;
        }

        // Frame info
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IMV_FG_FrameInfo
        {
            /// <summary>
            /// For 64-bit ids, only the low 32 bits carry the frame number. Mask with 0xFFFFFFFF
            /// before comparing against 32-bit frame counters.
            /// </summary>
            public ulong blockId;                 // 32bit:the frame number, 64bit:Block floding, the frame number in the last 32 bits

            public uint status;                 // Status of this frame

            public uint width;                  // Image width

            public uint height;                 // Image height

            /// <summary>
            /// This is the size of the data behind pData, which is not necessarily width * height *
            /// bytes per pixel when padding is present.
            /// </summary>
            public uint size;                   // Image data size

            public IMV_FG_EPixelType pixelFormat;            // Pixel format

            public ulong timeStamp;               // Timestamp

            public uint chunkCount;             // Chunk count of this frame

            /// <summary>
            /// Horizontal and vertical padding widen the real buffer beyond width and height. They
            /// must be passed on to conversion through nPaddingX and nPaddingY.
            /// </summary>
            public uint paddingX;               // Horizontal padding

            public uint paddingY;               // Vertical padding

            public uint recvFrameTime;          // Time used in receiving a frame

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 19)]
            public uint[] nReserved;            // Reserved byte
        }

        /// <summary>
        /// The frame struct keeps the handle first. Both pointer fields change size between 32-bit
        /// and 64-bit processes, so frameInfo's offset depends on the process bitness.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        // Frame
        public struct IMV_FG_Frame
        {
            public IntPtr frameHandle;          // frame handle

            public IntPtr pData;                // Pointer of image data

            public IMV_FG_FrameInfo frameInfo;           // Frame information

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
            public uint[] nReserved;            // Reserved bytes
        }

        // Frame callback definition
        [UnmanagedFunctionPointer(CallingConvention.Cdecl, CharSet = CharSet.Ansi)]
        public delegate void IMV_FG_FrameCallBack(ref IMV_FG_Frame pFrame, IntPtr pUser);
        public enum IMV_FG_ERotationAngle
        {
            /// <summary>
            /// The values start at 0 for 90 degrees, not at the angle itself. Passing 90 as a raw
            /// number is not a valid rotation.
            /// </summary>
            IMV_FG_ROTATION_ANGLE90 = 0,               // Rotate 90 degrees
            IMV_FG_ROTATION_ANGLE180 ,                 // Rotate 180 degrees
            IMV_FG_ROTATION_ANGLE270 ,                 // Rotate 270 degrees
        }

        // Rotate image param
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_RotateImageParam
        {
            /// <summary>
            /// For 90 and 270 degree rotations, the output swaps width and height, but the buffer
            /// size stays the same.
            /// </summary>
            public uint nWidth;                         // Original image width

            public uint nHeight;                        // Original image height

            public IMV_FG_EPixelType ePixelFormat;                     // Pixel type

            public IMV_FG_ERotationAngle eRotationAngle;              // Rotate angle

            public IntPtr pSrcData;                   // Source image buffer

            public uint nSrcDataLen;                  // Source image buffer length

            /// <summary>
            /// The caller supplies the destination buffer and states its capacity in nDstBufSize.
            /// The driver reports the bytes it actually wrote in nDstDataLen.
            /// </summary>
            public IntPtr pDstBuf;                    // Destination image buffer

            public uint nDstBufSize;                    // Destination image buffer size

            public uint nDstDataLen;                    // Destination image buffer length

            /// <summary>
            /// Input structs like this one must have nReserved allocated with exactly 8 elements
            /// before the call, or marshalling throws. Assigning a new uint[8] is enough.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] nReserved;                    // Reserved bytes
        }

        // Demosaic method
        public enum IMV_FG_EBayerDemosaic
        {
            IMV_FG_DEMOSAIC_NEAREST_NEIGHBOR = 0,       // Nearest Neighbor
            IMV_FG_DEMOSAIC_BILINEAR ,                  // Bilinear
            IMV_FG_DEMOSAIC_EDGE_SENSING ,              // Edge Sensing
            /// <summary>
            /// 0xFF marks an unsupported method, outside the 0-based range of real methods.
            /// </summary>
            IMV_FG_DEMOSAIC_NOT_SUPPORT = 0xFF,         // Don't Support   
        }


        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_PixelConvertParam
        {
            public uint nWidth;                         // Original image width

            public uint nHeight;                        // Original image height

            public IMV_FG_EPixelType ePixelFormat;          // Pixel type

            public IntPtr pSrcData;                     // Source image buffer

            public uint nSrcDataLen;                    // Source image buffer length

            public uint nPaddingX;                      // Padding X

            public uint nPaddingY;                      // Padding Y

            public IMV_FG_EBayerDemosaic eBayerDemosaic;       // Demosaic method

            public IMV_FG_EPixelType eDstPixelFormat;       // Destination pixel type

            /// <summary>
            /// The destination must be at least large enough for the target pixel format at nWidth
            /// by nHeight. For example, RGB8 at 640x480 needs 921600 bytes.
            /// </summary>
            public IntPtr pDstBuf;                      // Destination image buffer

            public uint nDstBufSize;                    // Destination image buffer size

            public uint nDstDataLen;                    // Destination image buffer length

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] nReserved;                    // Reserved bytes
        }


        // Save image type
        public enum IMV_FG_ESaveFileType
        {
            IMV_FG_TYPE_SAVE_BMP = 0,
            IMV_FG_TYPE_SAVE_JPEG,                          // Save as JPG
            IMV_FG_TYPE_SAVE_PNG,                           // Save as PNG
            IMV_FG_TYPE_SAVE_TIFF,                          // Save as tiff,8bit/channel
            IMV_FG_TYPE_SAVE_TIFF_Extend,                   // Save as tiff,16bit/channel
            IMV_FG_TYPE_SAVE_TIFF_RGB,                      // Save as tiff,8bit/channel
            IMV_FG_TYPE_SAVE_TIFF_RGB_Extend,               // Save as tiff,16bit/channel
            IMV_FG_TYPE_UNDEFINED = 0xFF
        }

        // Save image parameters
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_SaveImageToFileParam
        {
            public uint nWidth;                         // Image width in pixels

            public uint nHeight;                        // Image height in pixels

            public IMV_FG_EPixelType ePixelFormat;          // Pixel type

            public IntPtr pSrcData;                     // Memory address of image data

            public uint nSrcDataLen;                    // Size of image data in bytes

            public IMV_FG_ESaveFileType eImageType;             // Picture saving format

            /// <summary>
            /// No MarshalAs is given, so this string travels as a pointer to a separately
            /// marshalled null-terminated ANSI string, not as an inline buffer like the
            /// fixed-length strings elsewhere.
            /// </summary>
            public string pImagePath;                   // Saving path of image

            /// <summary>
            /// The quality setting applies only to the JPEG save type.
            /// </summary>
            public uint nQuality;                       // Image quality (save as JPEG)

            public IMV_FG_EBayerDemosaic eBayerDemosaic;       // Demosaic method

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] nReserved;                    // Reserved bytes
        }

        // Flip type
        public enum IMV_FG_EFlipType
        {
            IMV_FG_TYPE_FLIP_VERTICAL = 0,                  // Flip Vertical
            IMV_FG_TYPE_FLIP_HORIZONTAL,                    // Flip Horizontal
        }

        // Flip image parameters
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_FlipImageParam
        {
            public uint nWidth;                         // Original image width

            public uint nHeight;                        // Original image height

            public IMV_FG_EPixelType ePixelFormat;          // Pixel type

            public IMV_FG_EFlipType eFlipType;              // Flip type

            public IntPtr pSrcData;               // Source image buffer

            public uint nSrcDataLen;              // Source image buffer length

            /// <summary>
            /// Flipping keeps the dimensions and pixel format, so the destination needs at least
            /// nSrcDataLen bytes.
            /// </summary>
            public IntPtr pDstBuf;                // Destination image buffer

            public uint nDstBufSize;                // Destination image buffer size

            public uint nDstDataLen;                // Destination image buffer length

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public uint[] nReserved;                // Reserved bytes
        }

       
        // Video type
        public enum IMV_FG_EVideoType
        {
            IMV_FG_TYPE_VIDEO_FORMAT_AVI = 0,               // AVI file
            IMV_FG_TYPE_VIDEO_FORMAT_NOT_SUPPORT = 0xFF,   // Don't support 
        }

        // Chunk data info
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_ChunkDataInfo       
        {
            public uint chunkID;                        // Chunk ID

            public uint nParamCnt;                      // Number of chunk param

            /// <summary>
            /// This is a native pointer to the name list. It must be read through Marshal, because
            /// the struct itself holds no managed copy.
            /// </summary>
            public IntPtr pParamNameList;               // Chunk parameters name list
        }

        // Enumeration entry info
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        public struct IMV_FG_EnumEntryInfo         
        {
            /// <summary>
            /// The value is a 64-bit entry value and the name is an inline 256-byte ANSI string, so
            /// each entry's stride is fixed.
            /// </summary>
            public ulong value;                          // Value of enumeration entry

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = IMV_FG_MAX_STRING_LENTH)]
            public string name;                         // Name of enumeration entry
        };

        // Enumeration entry list
        [StructLayout(LayoutKind.Sequential)]
        public struct IMV_FG_EnumEntryList            
        {
            public uint nEnumEntryBufferSize;            // Size of enmu entry buffer

            /// <summary>
            /// The entry structs here are IMV_FG_EnumEntryInfo. The buffer size field is a size to
            /// check before reading, not a count to assume.
            /// </summary>
            public IntPtr pEnumEntryInfo;               // Point of enmu entry buffer, Structure is IMV_FG_EnumEntryInfo
        }

        // GigE stream statistics info
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct IMV_FG_GigEStreamStatsInfo
        {
            /// <summary>
            /// Fixed buffers require compiling with unsafe code enabled. They keep these structs
            /// blittable, so their layout is copied exactly.
            /// </summary>
            public fixed uint nReserved0[10];           // Reserved bytes
    
            public uint imageError;                     // Number of images error

            public uint lostPacketBlock;                // Number of lost detected packe
         
            /// <summary>
            /// The two reserved blocks of 4 and 5 uints must stay separate and in this order so
            /// that imageReceived and the doubles keep their native offsets.
            /// </summary>
            public fixed uint nReserved1[4];            // Reserved bytes
     
            public fixed uint nReserved2[5];            // Reserved bytes

            public uint imageReceived;                  // Number of images received

            /// <summary>
            /// fps and bandwidth are 8-byte doubles that follow uint counters. Adding or removing a
            /// uint before them changes their alignment padding.
            /// </summary>
            public double fps;                           // Frame rate

            public double bandwidth;                     // Bandwidth

            public fixed uint nReserved[4];             // Reserved bytes
        }

        // U3V stream statistics info
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct IMV_FG_U3VStreamStatsInfo
        {
            public uint imageError;                     // Number of images error

            public uint lostPacketBlock;                // Number of lost detected packe

            /// <summary>
            /// The U3V and CameraLink stats put the counters first, while the GigE stats put 10
            /// reserved uints first. The shared field names do not share offsets across the views.
            /// </summary>
            public fixed uint nReserved0[10];           // Reserved bytes
    
            public uint imageReceived;                  // Number of images received

            public double fps;                           // Frame rate

            public double bandwidth;                     // Bandwidth

            public fixed uint nReserved[8];             // Reserved bytes
        }

        // CameraLink stream statistics info
        [StructLayout(LayoutKind.Sequential)]
        public unsafe struct IMV_FG_CLStreamStatsInfo
        {
            public uint imageError;                     // Number of images error

            public uint lostPacketBlock;                // Number of lost detected packe

            public fixed uint nReserved0[10];           // Reserved bytes

            public uint imageReceived;                  // Number of images received

            public double fps;                          // Frame rate

            public double bandwidth;                    // Bandwidth

            public fixed uint nReserved[8];             // Reserved bytes
        }


        /// <summary>
        /// The fields here are placed by hand. The 4-byte device type sits at offset 0, and every
        /// statistics variant starts at offset 8, which keeps their double members on an 8-byte
        /// boundary. The device type tells which of the overlapping views holds valid data, so read
        /// only the view that matches it.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        // Stream statistics info
        public struct IMV_FG_StreamStatisticsInfo
        {
            [FieldOffset(0)]
            public IMV_FG_EDeviceType nDeviceType;      // Device type

            /// <summary>
            /// All three statistics structs share offset 8. Writing one view overwrites the others.
            /// </summary>
            [FieldOffset(8)]
            public IMV_FG_CLStreamStatsInfo clStatisticsInfo;       // Statistic information

            [FieldOffset(8)]
            public IMV_FG_U3VStreamStatsInfo u3vStatisticsInfo;     // Statistic information

            [FieldOffset(8)]
            public IMV_FG_GigEStreamStatsInfo gigeStatisticsInfo;   // Statistic information
            
        }

     

        /// <summary>
        /// Success is 0 and every error code is negative. Test results against IMV_FG_OK, not with
        /// a greater-than-zero check.
        /// </summary>
        public const int IMV_FG_OK = 0;             // Success, no error

        /// Common error code definitions
        public const int IMV_FG_ERROR = -101;   // Generic error
        public const int IMV_FG_INVALID_HANDLE = -102;  // Error handle or Null pointer
        public const int IMV_FG_INVALID_PARAM = -103;   // Error parameter in API
        public const int IMV_FG_INVALID_FRAME_HANDLE = -104;    // Error frame handle in API
        public const int IMV_FG_INVALID_FRAME = -105;           // Error frame
        public const int IMV_FG_INVALID_RESOURCE = -106;        // Error resource in API
        public const int IMV_FG_INVALID_IP = -107;  // Invalid IP
        public const int IMV_FG_NO_MEMORY = -108;   // No memory
        public const int IMV_FG_INSUFFICIENT_MEMORY = -109;     // Insufficient memory
        public const int IMV_FG_ERROR_PROPERTY_TYPE = -110;     // Error property type
        public const int IMV_FG_INVALID_ACCESS = -111;      // No permission
        public const int IMV_FG_INVALID_RANGE = -112;       // Parameter out of range
        public const int IMV_FG_NOT_SUPPORT = -113;         // Setting don't support
        public const int IMV_FG_NO_DATA = -114;             // No data
        public const int IMV_FG_PARAM_OVERFLOW = -115;      // Parameter overflow
        public const int IMV_FG_NOT_AVAILABLE = -116;       // Not available
        public const int IMV_FG_NOT_GRABBING = -117;        // Not grabbing
        /// <summary>
        /// Both limits are compile-time constants because they feed SizeConst in the attributes
        /// above, which requires constant expressions.
        /// </summary>
        public const int IMV_FG_MAX_STRING_LENTH = 256; // Max string length
        public const int IMV_FG_MAX_ERROR_LIST_NUM = 128;   // Max error count



        // Static configmask
        private const int IMV_FG_GVSP_PIX_MONO = unchecked((int)0x01000000);
        private const int IMV_FG_GVSP_PIX_RGB = unchecked((int)0x02000000);
        /// <summary>
        /// This mask has the same value as IMV_FG_GVSP_PIX_RGB. The color pixel types are built
        /// from this one.
        /// </summary>
        private const int IMV_FG_GVSP_PIX_COLOR = unchecked((int)0x02000000);
        private const int IMV_FG_GVSP_PIX_CUSTOM = unchecked((int)0x80000000);
        private const int IMV_FG_GVSP_PIX_COLOR_MASK = unchecked((int)0xFF000000);
        /// <summary>
        /// Each occupied-bits constant is the bit count shifted left by 16. For example, 12 bits
        /// gives 0x0C &lt;&lt; 16 = 0x000C0000, and 36 bits gives 0x24 &lt;&lt; 16 = 0x00240000.
        /// </summary>
        private const int IMV_FG_GVSP_PIX_OCCUPY1BIT = unchecked((int)0x00010000);
        private const int IMV_FG_GVSP_PIX_OCCUPY2BIT = unchecked((int)0x00020000);
        private const int IMV_FG_GVSP_PIX_OCCUPY4BIT = unchecked((int)0x00040000);
        private const int IMV_FG_GVSP_PIX_OCCUPY8BIT = unchecked((int)0x00080000);
        private const int IMV_FG_GVSP_PIX_OCCUPY12BIT = unchecked((int)0x000C0000);
        private const int IMV_FG_GVSP_PIX_OCCUPY16BIT = unchecked((int)0x00100000);
        private const int IMV_FG_GVSP_PIX_OCCUPY24BIT = unchecked((int)0x00180000);
        private const int IMV_FG_GVSP_PIX_OCCUPY32BIT = unchecked((int)0x00200000);
        private const int IMV_FG_GVSP_PIX_OCCUPY36BIT = unchecked((int)0x00240000);
        private const int IMV_FG_GVSP_PIX_OCCUPY48BIT = unchecked((int)0x00300000);

    }
}
