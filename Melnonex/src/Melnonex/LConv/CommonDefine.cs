using System;
using System.Runtime.InteropServices;

namespace Melnonex.LConv
{
    /// <summary>
    /// 枚举接口类型
    /// </summary>
    [SerializableAttribute, FlagsAttribute]
    public enum InterfaceType
    {
        /// <summary>
        /// These values are sequential, not distinct bits, so despite the Flags attribute they
        /// cannot be combined with bitwise OR; typeAll is a separate 0xff value.
        /// </summary>
        typeGige = 0, ///< Gige接口类型
        typeUsb3 = 1, ///< U3v接口类型
        typeCL = 2, ///< Cameralink接口类型
        typePCIe = 3, ///< CXP接口类型
        typeAll = 0xff, ///< 全部接口类型
    }
    /// <summary>
    /// 在线状态枚举
    /// </summary>
    [SerializableAttribute, FlagsAttribute]
    public enum EVType
    {
        offLine = 0, ///< 离线
        onLine = 1, ///< 在线
    }

    /// <summary>
    /// Members share the numeric values of InterfaceType except the unknown case, which is 255 here
    /// rather than 0xff for "all".
    /// </summary>
    [SerializableAttribute, FlagsAttribute]
    public enum CameraType
    {
        typeGige = 0, ///< Gige接口类型
        typeU3v = 1, ///< U3v接口类型
        typeCL = 2, ///< Cameralink 接口类型
        typePCIe = 3, ///< CXP接口类型
        typeUndefined = 255,///＜ 未知
    }

    /// <summary>
    /// Values 1 and 2 are tested as single choices; 3 equals their OR but is the undefined value,
    /// so a combined flag test cannot be used.
    /// </summary>
    [SerializableAttribute, FlagsAttribute]
    public enum CameraAccessPermission
    {
        accessPermissionExclusive = 1, ///< 独占
        accessPermissionControl = 2, ///< 控制
        accessPermissionUndefined = 3, ///< 未定义
    }

    [SerializableAttribute, FlagsAttribute]
    public enum GrabStrategy
    {
        /// <summary>
        /// 顺序采集
        /// </summary>
        grabStrartegySequential = 0,
        /// <summary>
        /// 采集最新图像
        /// </summary>
        grabStrartegyLatestImage = 1,
        ///< 未定义
        grabStrartegyUndefined = 2,
    }
    /// <summary>
    /// userSet1 is value 0, so a Flags HasFlag test for it is always true.
    /// </summary>
    [SerializableAttribute, FlagsAttribute]
    public enum ConfigSet
    {
        /// <summary>
        /// 用户组0
        /// </summary>
        userSet1 = 0,
        /// <summary>
        /// 用户组1
        /// </summary>
        userSet2 = 1,
        /// <summary>
        /// 无效用户组
        /// </summary>
        userSetInvalid = 2,
    }
    /// <summary>
    /// 图像采集事件
    /// </summary>
    [Flags]
    public enum EEventStatus
    {
        /// <summary>
        /// 正常事件
        /// </summary>
        streamEventNormal = 0x01,
        /// <summary>
        /// 丢帧事件
        /// </summary>
        streamEventLostFrame = 0x02,
        /// <summary>
        /// 丢包事件
        /// </summary>
        streamEventLostPacket = 0x03,
        /// <summary>
        /// 图像出错
        /// </summary>
        streamEventImageError = 0x04
    }
}
