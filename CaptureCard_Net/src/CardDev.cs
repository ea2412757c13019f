using System;
using System.Runtime.InteropServices;

namespace CaptureCard_Net
{
    /// <summary>
    /// Holds one native capture-card handle. IntPtr.Zero means no card is open. Every instance
    /// method passes this handle to the native layer as it stands, so calls made before a
    /// successful open, or after a close, receive a zero handle.
    /// </summary>
    public class CardDev
    {
        /// <summary>
        /// Only the open and close methods assign this handle. Any other code that replaces it
        /// leaves the previous native interface open.
        /// </summary>
        private IntPtr m_cardDevHandle;    //capture card object

        public CardDev()      /* constructor */
        {
            // Starting at IntPtr.Zero lets the open methods tell a fresh object from one that
            // already holds an interface.
            this.m_cardDevHandle = IntPtr.Zero;
        }

	    /// <summary>
	    /// Returns the raw handle without transferring ownership. After IMV_FG_CloseInterface or a
	    /// reopen on this object, a copy held by the caller refers to an interface that has been
	    /// closed.
	    /// </summary>
	    public IntPtr getHandle()
        {
	        return this.m_cardDevHandle;
        }

        // 获取版本信息
	    // Get version information
        public static string IMV_FG_GetVersion()
        {
            // The native call returns a pointer to an ANSI string, which is read into a managed
            // string. This code does not free the pointer.
            return Marshal.PtrToStringAnsi(IMVFGApi.IMV_FG_GetVersion());
        }

        // 枚举当前接口
	    // Enumerate interfaces
        public static int IMV_FG_EnumInterface(uint interfaceType, ref IMVFGDefine.IMV_FG_INTERFACE_INFO_LIST pInterfaceList)
        {
            // Static because enumeration needs no open card. The caller's list struct is filled in
            // place through the ref parameter.
            return IMVFGApi.IMV_FG_EnumInterface(interfaceType, ref pInterfaceList);
        }

        // 打开接口， 根据接口索引
	    // Open interface, according to interface index
        public int IMV_FG_OpenInterface(uint nIndex)
        {
            // Reopening closes the interface this object already holds. Without this step the old
            // native interface would stay open and lose its only reference. The close result is
            // ignored, so a failed close does not stop the new open.
            if (m_cardDevHandle != IntPtr.Zero)
            {
                IMVFGApi.IMV_FG_CloseInterface(m_cardDevHandle);
                // Clearing the handle before the open means a failed open leaves this object with
                // a zero handle, not a handle that has just been closed.
                m_cardDevHandle = IntPtr.Zero;
            }

            // On success, the native layer writes the new handle directly into the field through
            // ref.
            return IMVFGApi.IMV_FG_OpenInterface(nIndex, ref m_cardDevHandle);
        }

        // 打开接口
	    // Open interface
        public int IMV_FG_OpenInterfaceEx(IMVFGDefine.IMV_FG_ECreateHandleMode mode, int cameraIndex = 0, string cameraStr = "")
        {
            // Same close-before-reopen rule as IMV_FG_OpenInterface, so a second open never leaks
            // the first interface.
            if (m_cardDevHandle != IntPtr.Zero)
            {
                IMVFGApi.IMV_FG_CloseInterface(m_cardDevHandle);
                m_cardDevHandle = IntPtr.Zero;
            }

            // The native open takes an untyped pointer. Its target depends on mode: a 4-byte int
            // for IMV_FG_MODE_BY_INDEX, otherwise a null-terminated ANSI string.
            IntPtr pIdentifier = IntPtr.Zero;
            if (mode == IMVFGDefine.IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX)
            {
                // Four bytes match the size of the Int32 written next. For example, cameraIndex 2
                // is stored as one Int32 with value 2 in unmanaged memory.
                pIdentifier = Marshal.AllocHGlobal(4);
                Marshal.WriteInt32(pIdentifier, cameraIndex);
            }
            else
            {
                // Every mode other than IMV_FG_MODE_BY_INDEX sends cameraStr. With the default empty
                // string, the native layer receives a pointer to an empty string, not a null
                // pointer.
                pIdentifier = Marshal.StringToHGlobalAnsi(cameraStr);
            }

            // The argument memory must stay allocated until this call returns. It is freed only
            // afterwards.
            int ret = IMVFGApi.IMV_FG_OpenInterfaceEx(mode, pIdentifier, ref m_cardDevHandle);
            // Both branches allocate with the HGlobal allocator, so the one FreeHGlobal below is
            // correct for either mode. This check runs whatever ret the open returned.
            if (pIdentifier != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pIdentifier);
                pIdentifier = IntPtr.Zero;
            }

            // The native status code is returned unchanged. The handle field holds whatever the
            // native open wrote into it.
            return ret;
        }

        // 判断接口是否已经打开
	    // Determine whether the interface is already open
        public bool IMV_FG_IsOpenInterface()
        {
            // Returns the native answer for the current handle, which may be zero.
            return IMVFGApi.IMV_FG_IsOpenInterface(m_cardDevHandle);
        }

        // 关闭接口
	    // close interface
        public int IMV_FG_CloseInterface()
        {
            // The native close result is returned to the caller, but the handle is cleared even if
            // that close failed. Calling this method again therefore sends a zero handle.
            int ret = IMVFGApi.IMV_FG_CloseInterface(m_cardDevHandle);
            m_cardDevHandle = IntPtr.Zero;
            return ret;
        }

        // 开始采集
	    // Start collection
        public int IMV_FG_StartGrabbing()
        {
            return IMVFGApi.IMV_FG_StartGrabbing(m_cardDevHandle);
        }

        // 开始采集
	    // Start collection
        public int IMV_FG_StartGrabbingEx(ulong maxImagesGrabbed, IMVFGDefine.IMV_FG_EGrabStrategy strategy)
        {
            // maxImagesGrabbed and strategy are forwarded unchanged. This wrapper applies no
            // limits to them.
            return IMVFGApi.IMV_FG_StartGrabbingEx(m_cardDevHandle, maxImagesGrabbed, strategy);
        }

        // 判断图像采集是否已经开始
        // Determine whether image acquisition has started
        public bool IMV_FG_IsGrabbing()
        {
            return IMVFGApi.IMV_FG_IsGrabbing(m_cardDevHandle);
        }

        // 停止采集
	    // Stop collecting images
        public int IMV_FG_StopGrabbing()
        {
            return IMVFGApi.IMV_FG_StopGrabbing(m_cardDevHandle);
        }

        // 图像数据捕获回调
	    // Image data Capture callback
        public int IMV_FG_AttachGrabbing(IMVFGDefine.IMV_FG_FrameCallBack proc, IntPtr pUser)
        {
            // The native layer keeps the delegate proc for later callbacks. The caller must keep a
            // managed reference to it for as long as grabbing is attached, or the garbage
            // collector may reclaim it.
            return IMVFGApi.IMV_FG_AttachGrabbing(m_cardDevHandle, proc, pUser);
        }

        // 获取一帧图像数据
	    // Get a frame image data
        public int IMV_FG_GetFrame(ref IMVFGDefine.IMV_FG_Frame pFrame, uint timeoutMS)
        {
            // A frame obtained here is meant to be handed back through IMV_FG_ReleaseFrame on the
            // same handle.
            return IMVFGApi.IMV_FG_GetFrame(m_cardDevHandle, ref pFrame, timeoutMS);
        }

        // 释放一帧图像数据内存
        public int IMV_FG_ReleaseFrame(ref IMVFGDefine.IMV_FG_Frame Pframe)
        {
            // Pass the same frame struct that IMV_FG_GetFrame filled, while this card handle is
            // still open.
            return IMVFGApi.IMV_FG_ReleaseFrame(m_cardDevHandle, ref Pframe);
        }

        // 克隆图像数据
	    // Clone image data
        public int IMV_FG_CloneFrame(ref IMVFGDefine.IMV_FG_Frame pFrame, ref IMVFGDefine.IMV_FG_Frame pCloneFrame)
        {
            // Both frames are passed by ref, so the native layer fills pCloneFrame in place from
            // pFrame.
            return IMVFGApi.IMV_FG_CloneFrame(m_cardDevHandle, ref pFrame, ref pCloneFrame);
        }

        // 获取采集统计信息
        // Acquisition statistics
        public int IMV_FG_GetStatisticsInfo(ref IMVFGDefine.IMV_FG_StreamStatisticsInfo pStreamStatsInfo)
        {
            return IMVFGApi.IMV_FG_GetStatisticsInfo(m_cardDevHandle, ref pStreamStatsInfo);
        }

        // 重置采集统计信息
        // reset acquisition statistics
        public int IMV_FG_ResetStatisticsInfo()
        {
            return IMVFGApi.IMV_FG_ResetStatisticsInfo(m_cardDevHandle);
        }

        // 下载xml
        // down load xml
        public int IMV_FG_DownLoadGenICamXML(string pFullFileName)
        {
            return IMVFGApi.IMV_FG_DownLoadGenICamXML(m_cardDevHandle, pFullFileName);
        }

        // 保存设备属性至配置文件
	    // Save device properties to the configuration file
        public int IMV_FG_SaveDeviceCfg(string pFullFileName)
        {
            return IMVFGApi.IMV_FG_SaveDeviceCfg(m_cardDevHandle, pFullFileName);
        }

        // 从配置文件加载属性至设备
	    // Load properties from configuration file to device
        public int IMV_FG_LoadDeviceCfg(string pFullFileName, ref IMVFGDefine.IMV_FG_ErrorList pErrorList)
        {
            // Per-item load failures are written into pErrorList. The int return holds the overall
            // status only.
            return IMVFGApi.IMV_FG_LoadDeviceCfg(m_cardDevHandle, pFullFileName, ref pErrorList);
        }

        // 判断属性是否可用
        public bool IMV_FG_FeatureIsAvailable(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsAvailable(m_cardDevHandle, pFeatureName);
        }

        // 判断属性是否可读
        public bool IMV_FG_FeatureIsReadable(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsReadable(m_cardDevHandle, pFeatureName);
        }

        // 判断属性是否可写
        public bool IMV_FG_FeatureIsWriteable(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsWriteable(m_cardDevHandle, pFeatureName);
        }

        // 判断属性是否流采集
        public bool IMV_FG_FeatureIsStreamable(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsStreamable(m_cardDevHandle, pFeatureName);
        }

        // 判断属性是否有效
	    // Determine whether the properties are valid
        public bool IMV_FG_FeatureIsValid(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsValid(m_cardDevHandle, pFeatureName);
        }

        // 获取属性类型
        public bool IMV_FG_GetFeatureType(string pFeatureName, ref IMVFGDefine.IMV_FG_EFeatureType pPropertyType)
        {
            // Unlike the other getters, this one returns bool, not an int status code. The feature
            // type arrives through pPropertyType.
            return IMVFGApi.IMV_FG_GetFeatureType(m_cardDevHandle, pFeatureName, ref pPropertyType);
        }

        // 获取整型属性值
	    // Get the value of integer attributes
        public int IMV_FG_GetIntFeatureValue(string pFeatureName, ref long pIntValue)
        {
            return IMVFGApi.IMV_FG_GetIntFeatureValue(m_cardDevHandle, pFeatureName, ref pIntValue);
        }

        // 获取整型属性的最小值
	    // Gets the minimum value of the integer attribute
        public int IMV_FG_GetIntFeatureMin(string pFeatureName, ref long pIntValue)
        {
            return IMVFGApi.IMV_FG_GetIntFeatureMin(m_cardDevHandle, pFeatureName, ref pIntValue);
        }

        // 获取整型属性的最大值
	    // Gets the maximum value of the integer attribute
        public int IMV_FG_GetIntFeatureMax(string pFeatureName, ref long pIntValue)
        {
            return IMVFGApi.IMV_FG_GetIntFeatureMax(m_cardDevHandle, pFeatureName, ref pIntValue);
        }

        // 获取整型属性的增量值
	    // Gets the increment value of the integer attribute
        public int IMV_FG_GetIntFeatureInc(string pFeatureName, ref long pIntValue)
        {
            return IMVFGApi.IMV_FG_GetIntFeatureInc(m_cardDevHandle, pFeatureName, ref pIntValue);
        }

        // 设置整型属性值
	    // Set integer property value
        public int IMV_FG_SetIntFeatureValue(string pFeatureName, long pIntValue)
        {

            // The value is forwarded unchecked. The min, max and increment getters above report
            // the range the device accepts.
            return IMVFGApi.IMV_FG_SetIntFeatureValue(m_cardDevHandle, pFeatureName, pIntValue);
        }

        // 获取浮点型属性值
	    // Get floating-point attribute values
        public int IMV_FG_GetDoubleFeatureValue(string pFeatureName, ref double pDoubleValue)
        {

            return IMVFGApi.IMV_FG_GetDoubleFeatureValue(m_cardDevHandle, pFeatureName, ref pDoubleValue);
        }

        // 获取浮点型属性的最小值
	    // Gets the minimum value of a floating-point attribute
        public int IMV_FG_GetDoubleFeatureMin(string pFeatureName, ref double pDoubleValue)
        {

            return IMVFGApi.IMV_FG_GetDoubleFeatureMin(m_cardDevHandle, pFeatureName, ref pDoubleValue);
        }

        // 获取浮点型属性的最大值
	    // Gets the maximum value of a floating-point attribute
        public int IMV_FG_GetDoubleFeatureMax(string pFeatureName, ref double pDoubleValue)
        {

            return IMVFGApi.IMV_FG_GetDoubleFeatureMax(m_cardDevHandle, pFeatureName, ref pDoubleValue);
        }

        // 设置浮点型属性值
	    // Set floating-point attribute values
        public int IMV_FG_SetDoubleFeatureValue(string pFeatureName, double pDoubleValue)
        {

            return IMVFGApi.IMV_FG_SetDoubleFeatureValue(m_cardDevHandle, pFeatureName, pDoubleValue);
        }

        // 获取布尔型属性值
	    // Get boolean property value
        public int IMV_FG_GetBoolFeatureValue(string pFeatureName, ref bool pBoolValue)
        {

            return IMVFGApi.IMV_FG_GetBoolFeatureValue(m_cardDevHandle, pFeatureName, ref pBoolValue);
        }

        // 设置布尔型属性值
	    // Set boolean property value
        public int IMV_FG_SetBoolFeatureValue(string pFeatureName, bool pBoolValue)
        {

            return IMVFGApi.IMV_FG_SetBoolFeatureValue(m_cardDevHandle, pFeatureName, pBoolValue);
        }

        // 获取枚举型属性值
	    // Gets the property value for enumeration
        public int IMV_FG_GetEnumFeatureValue(string pFeatureName, ref ulong pEnumValue)
        {
            // This is the numeric value of the entry. IMV_FG_GetEnumFeatureSymbol returns the same
            // setting as a symbol.
            return IMVFGApi.IMV_FG_GetEnumFeatureValue(m_cardDevHandle, pFeatureName, ref pEnumValue);
        }

        // 设置枚举型属性值
	    // Sets the property value for enumeration
        public int IMV_FG_SetEnumFeatureValue(string pFeatureName, ulong pEnumValue)
        {
            return IMVFGApi.IMV_FG_SetEnumFeatureValue(m_cardDevHandle, pFeatureName, pEnumValue);
        }

        // 获取枚举型属性符号
	    // Gets the sign of the enumeration attribute
        public int IMV_FG_GetEnumFeatureSymbol(string pFeatureName, ref IMVFGDefine.IMV_FG_String pEnumSymbol)
        {

            return IMVFGApi.IMV_FG_GetEnumFeatureSymbol(m_cardDevHandle, pFeatureName, ref pEnumSymbol);
        }

        // 设置枚举型属性符号
	    // Sets the sign of the enumeration attribute
        public int IMV_FG_SetEnumFeatureSymbol(string pFeatureName, string pEnumSymbol)
        {

            return IMVFGApi.IMV_FG_SetEnumFeatureSymbol(m_cardDevHandle, pFeatureName, pEnumSymbol);
        }

        // 获取枚举属性项数
	    // Gets the number of enumeration item
        public int IMV_FG_GetEnumFeatureEntryNum(string pFeatureName, ref uint pEntryNum)
        {

            return IMVFGApi.IMV_FG_GetEnumFeatureEntryNum(m_cardDevHandle, pFeatureName, ref pEntryNum);
        }

        // 获取所有枚举属性项
	    // Gets all enumeration items
        public int IMV_FG_GetEnumFeatureEntrys(string pFeatureName, ref IMVFGDefine.IMV_FG_EnumEntryList pEnumEntryList)
        {

            // The entry count can be read first with IMV_FG_GetEnumFeatureEntryNum, since the list
            // struct is filled in place.
            return IMVFGApi.IMV_FG_GetEnumFeatureEntrys(m_cardDevHandle, pFeatureName, ref pEnumEntryList);
        }

        // 获取字符型属性值
	    // Gets the char type property value
        public int IMV_FG_GetStringFeatureValue(string pFeatureName, ref IMVFGDefine.IMV_FG_String pStringValue)
        {

            return IMVFGApi.IMV_FG_GetStringFeatureValue(m_cardDevHandle, pFeatureName, ref pStringValue);
        }

        // 设置字符型属性值
	    // Sets the char type property value
        public int IMV_FG_SetStringFeatureValue(string pFeatureName, string pStringValue)
        {

            return IMVFGApi.IMV_FG_SetStringFeatureValue(m_cardDevHandle, pFeatureName, pStringValue);
        }

        // 执行命令型属性
	    // Executive command attribute
        public int IMV_FG_ExecuteCommandFeature(string pFeatureName)
        {

            return IMVFGApi.IMV_FG_ExecuteCommandFeature(m_cardDevHandle, pFeatureName);
        }

        /// <summary>
        /// 设置采集卡采集图像时ring buffer的大小
        /// Set the size of ring buffer when capturing images
        /// </summary>
        /// <returns>refer to <see cref= "IMVFGDefine.IMV_FG_RETURN_STATUS_LIST" />.</returns>
        public int IMV_FG_SetBufferCount(uint nSize)
        {
            // Sets the number of ring-buffer slots used while grabbing. The return codes are
            // listed in IMV_FG_RETURN_STATUS_LIST.
            return IMVFGApi.IMV_FG_SetBufferCount(m_cardDevHandle, nSize);
        }


        // /************************************************************************/
        // /* 图像处理相关操作                                                      */
        // /* image processing related operations                                  */
        // /************************************************************************/

        // 像素格式转换
	    // Pixel format conversion
        public int IMV_FG_PixelConvert(ref IMVFGDefine.IMV_FG_PixelConvertParam pstPixelConvertParam)
        {
            // Image operations also take the card handle. Source and destination buffers are
            // described entirely by the parameter struct, which the native call updates in place.
            return IMVFGApi.IMV_FG_PixelConvert(m_cardDevHandle, ref pstPixelConvertParam);
        }

        // 翻转图像
	    // Flip the image
        public int IMV_FG_FlipImage(ref IMVFGDefine.IMV_FG_FlipImageParam pstFlipImageParam)
        {
            return IMVFGApi.IMV_FG_FlipImage(m_cardDevHandle, ref pstFlipImageParam);
        }

        // 旋转图像
	    // rotating image
        public int IMV_FG_RotateImage(ref IMVFGDefine.IMV_FG_RotateImageParam pstRotateImageParam)
        {
            return IMVFGApi.IMV_FG_RotateImage(m_cardDevHandle, ref pstRotateImageParam);
        }

        // 图像保存
        // Save image
        public int IMV_FG_SaveImageToFile(ref IMVFGDefine.IMV_FG_SaveImageToFileParam pstSaveImageToFileParam)
        {
            return IMVFGApi.IMV_FG_SaveImageToFile(m_cardDevHandle, ref pstSaveImageToFileParam);
        }



        // 订阅消息管道异常通知
	    // Message pipeline exception notification
        public int IMV_FG_SubscribeMsgChannelArg(IMVFGDefine.IMV_FG_MsgChannelCallBack proc, IntPtr pUser)
        {
            // As with IMV_FG_AttachGrabbing, the caller must keep the delegate reachable for as
            // long as the subscription lasts.
            return IMVFGApi.IMV_FG_SubscribeMsgChannelArg(m_cardDevHandle, proc, pUser);
        }
    }
}
