using System;
using System.Runtime.InteropServices;

namespace CaptureCard_Net
{
    /// <summary>
    /// Holds one native camera handle, with the same zero-means-closed rule as CardDev. Every
    /// method forwards this handle unchanged.
    /// </summary>
    public class CamDev
    {
        /// <summary>
        /// Only the open and close methods assign this handle.
        /// </summary>
        private IntPtr m_camDevHandle;

        public CamDev()      /* constructor */
        {
            this.m_camDevHandle = IntPtr.Zero;
        }

        /// <summary>
        /// Returns the raw handle without transferring ownership. It becomes stale once this object
        /// closes the camera or reopens it.
        /// </summary>
        public IntPtr getHandle()
        {
            return this.m_camDevHandle;
        }

        // 枚举当前接口设备
        // Enumerate the cameras connected to the current interface
        public static int IMV_FG_EnumDevices(uint nInterfaceType, ref IMVFGDefine.IMV_FG_DEVICE_INFO_LIST pDeviceList)
        {
            // Static because enumeration needs no open camera. The device list struct is filled in
            // place.
            return IMVFGApi.IMV_FG_EnumDevices(nInterfaceType, ref pDeviceList);
        }

        // 打开相机
        // Open camera
        public unsafe int IMV_FG_OpenDevice(IMVFGDefine.IMV_FG_ECreateHandleMode mode, int cameraIndex=0, String cameraStr="")
        {
            // Reopening closes the camera this object already holds, so the old native handle is
            // not left open. The close result is ignored.
            if (m_camDevHandle != IntPtr.Zero)
            {
                IMVFGApi.IMV_FG_CloseDevice(m_camDevHandle);
                m_camDevHandle = IntPtr.Zero;
            }

            IntPtr pIdentifier = IntPtr.Zero;
            if (mode == IMVFGDefine.IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX)
            {
                // For IMV_FG_MODE_BY_INDEX, the native layer receives the address of the cameraIndex
                // parameter itself, so nothing is allocated. That address is valid only while this
                // method is running.
                pIdentifier = new IntPtr(&cameraIndex);
            }
            else
            {
                // Every other mode sends cameraStr as ANSI text in unmanaged memory. This memory
                // must be freed after the call.
                pIdentifier = Marshal.StringToHGlobalAnsi(cameraStr);
            }

            // On success, the native layer writes the camera handle into the field through ref.
            int ret = IMVFGApi.IMV_FG_OpenDevice(mode, pIdentifier, ref m_camDevHandle);
            // Only the string branch allocated memory. Freeing the parameter address from the
            // index branch would release memory the HGlobal allocator never handed out, so the
            // mode check has to stay.
            if (mode != IMVFGDefine.IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX && pIdentifier != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pIdentifier);
            }

            return ret;
        }

        // 打开相机
        // Open camera
        public unsafe int IMV_FG_OpenDeviceEx(IMVFGDefine.IMV_FG_ECreateHandleMode mode, int cameraIndex = 0, String cameraStr = "")
        {
            // Same close-before-reopen rule as IMV_FG_OpenDevice.
            if (m_camDevHandle != IntPtr.Zero)
            {
                IMVFGApi.IMV_FG_CloseDevice(m_camDevHandle);
                m_camDevHandle = IntPtr.Zero;
            }

            IntPtr pIdentifier = IntPtr.Zero;

            if (mode == IMVFGDefine.IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX)
            {
                // The index is passed by the address of the parameter, valid only for the duration
                // of the native call below, and is never freed.
                pIdentifier = new IntPtr(&cameraIndex);
            }
            else
            {
                pIdentifier = Marshal.StringToHGlobalAnsi(cameraStr);
            }

            // Same argument layout as IMV_FG_OpenDevice, but the call goes to the native Ex open.
            int ret = IMVFGApi.IMV_FG_OpenDeviceEx(mode, pIdentifier, ref m_camDevHandle);
            // Frees only the string allocation. The index address points to a parameter, not to
            // HGlobal memory.
            if (mode != IMVFGDefine.IMV_FG_ECreateHandleMode.IMV_FG_MODE_BY_INDEX && pIdentifier != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(pIdentifier);
            }

            return ret;
        }

        public bool IMV_FG_IsDeviceOpen()
        {
            return IMVFGApi.IMV_FG_IsDeviceOpen(m_camDevHandle);
        }

        // 关闭相机
        // Close camera
        public int IMV_FG_CloseDevice()
        {
            // The handle is cleared whatever the close returns, so later calls on this object pass
            // a zero handle.
            int ret = IMVFGApi.IMV_FG_CloseDevice(m_camDevHandle);
            m_camDevHandle = IntPtr.Zero;
            return ret;
        }

        // 订阅设备连接状态
        // Subscribe device connection status
        public int IMV_FG_SubscribeConnectArg(IMVFGDefine.IMV_FG_ConnectCallBack proc, IntPtr pUser)
        {
            // The caller must keep the delegate proc alive for as long as the subscription is in
            // use.
            return IMVFGApi.IMV_FG_SubscribeConnectArg(m_camDevHandle, proc, pUser);
        }

        // 下载xml
        // down load xml
        public int IMV_FG_DownLoadGenICamXML(string pFullFileName)
        {
            return IMVFGApi.IMV_FG_DownLoadGenICamXML(m_camDevHandle, pFullFileName);
        }

        // 保存设备属性至配置文件
        // Save device properties to the configuration file
        public int IMV_FG_SaveDeviceCfg(string pFullFileName)
        {
            return IMVFGApi.IMV_FG_SaveDeviceCfg(m_camDevHandle, pFullFileName);
        }

        // 从配置文件加载属性至设备
        // Load properties from configuration file to device
        public int IMV_FG_LoadDeviceCfg(string pFullFileName, ref IMVFGDefine.IMV_FG_ErrorList pErrorList)
        {
            // Per-item load failures are collected in pErrorList. The return value is the overall
            // status.
            return IMVFGApi.IMV_FG_LoadDeviceCfg(m_camDevHandle, pFullFileName, ref pErrorList);
        }

        // 判断属性是否可用
        public bool IMV_FG_FeatureIsAvailable(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsAvailable(m_camDevHandle, pFeatureName);
        }

        // 判断属性是否可读
        public bool IMV_FG_FeatureIsReadable(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsReadable(m_camDevHandle, pFeatureName);
        }

        // 判断属性是否可写
        public bool IMV_FG_FeatureIsWriteable(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsWriteable(m_camDevHandle, pFeatureName);
        }

        // 判断属性是否流采集
        public bool IMV_FG_FeatureIsStreamable(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsStreamable(m_camDevHandle, pFeatureName);
        }

        // 判断属性是否有效
        // Determine whether the properties are valid
        public bool IMV_FG_FeatureIsValid(string pFeatureName)
        {
            return IMVFGApi.IMV_FG_FeatureIsValid(m_camDevHandle, pFeatureName);
        }

        // 获取属性类型
        public bool IMV_FG_GetFeatureType(string pFeatureName, ref IMVFGDefine.IMV_FG_EFeatureType pPropertyType)
        {
            // Returns bool, not a status code. The feature type arrives through pPropertyType.
            return IMVFGApi.IMV_FG_GetFeatureType(m_camDevHandle, pFeatureName, ref pPropertyType);
        }

        // 获取整型属性值
        // Get the value of integer attributes
        public int IMV_FG_GetIntFeatureValue(string pFeatureName, ref long pIntValue)
        {
            return IMVFGApi.IMV_FG_GetIntFeatureValue(m_camDevHandle, pFeatureName, ref pIntValue);
        }

        // 获取整型属性的最小值
        // Gets the minimum value  of the integer  attribute
        public int IMV_FG_GetIntFeatureMin(string pFeatureName, ref long pIntValue)
        {
            return IMVFGApi.IMV_FG_GetIntFeatureMin(m_camDevHandle, pFeatureName, ref pIntValue);
        }

        // 获取整型属性的最大值
        // Gets the maximum value  of the integer  attribute
        public int IMV_FG_GetIntFeatureMax(string pFeatureName, ref long pIntValue)
        {
            return IMVFGApi.IMV_FG_GetIntFeatureMax(m_camDevHandle, pFeatureName, ref pIntValue);
        }

        // 获取整型属性的增量值
        // Gets the increment value of the integer attribute
        public int IMV_FG_GetIntFeatureInc(string pFeatureName, ref long pIntValue)
        {
            return IMVFGApi.IMV_FG_GetIntFeatureInc(m_camDevHandle, pFeatureName, ref pIntValue);
        }

        // 设置整型属性值
        // Set integer property value
        public int IMV_FG_SetIntFeatureValue(string pFeatureName, long pIntValue)
        {

            // The value is forwarded unchecked. The min, max and increment getters report what the
            // device accepts.
            return IMVFGApi.IMV_FG_SetIntFeatureValue(m_camDevHandle, pFeatureName, pIntValue);
        }

        // 获取浮点型属性值
        // Get floating-point attribute values
        public int IMV_FG_GetDoubleFeatureValue(string pFeatureName, ref double pDoubleValue)
        {

            return IMVFGApi.IMV_FG_GetDoubleFeatureValue(m_camDevHandle, pFeatureName, ref pDoubleValue);
        }

        // 获取浮点型属性的最小值
        // Gets the minimum value of a floating-point attribute
        public int IMV_FG_GetDoubleFeatureMin(string pFeatureName, ref double pDoubleValue)
        {

            return IMVFGApi.IMV_FG_GetDoubleFeatureMin(m_camDevHandle, pFeatureName, ref pDoubleValue);
        }

        // 获取浮点型属性的最大值
        // Gets the maximum value of a floating-point attribute
        public int IMV_FG_GetDoubleFeatureMax(string pFeatureName, ref double pDoubleValue)
        {

            return IMVFGApi.IMV_FG_GetDoubleFeatureMax(m_camDevHandle, pFeatureName, ref pDoubleValue);
        }

        // 设置浮点型属性值
        // Set floating-point attribute values
        public int IMV_FG_SetDoubleFeatureValue(string pFeatureName, double pDoubleValue)
        {

            return IMVFGApi.IMV_FG_SetDoubleFeatureValue(m_camDevHandle, pFeatureName, pDoubleValue);
        }

        // 获取布尔型属性值
        // Get boolean property value
        public int IMV_FG_GetBoolFeatureValue(string pFeatureName, ref bool pBoolValue)
        {

            return IMVFGApi.IMV_FG_GetBoolFeatureValue(m_camDevHandle, pFeatureName, ref pBoolValue);
        }

        // 设置布尔型属性值
        // Set boolean property value
        public int IMV_FG_SetBoolFeatureValue(string pFeatureName, bool pBoolValue)
        {

            return IMVFGApi.IMV_FG_SetBoolFeatureValue(m_camDevHandle, pFeatureName, pBoolValue);
        }

        // 获取枚举型属性值
        // Gets the property value for enumeration
        public int IMV_FG_GetEnumFeatureValue(string pFeatureName, ref ulong pEnumValue)
        {
            return IMVFGApi.IMV_FG_GetEnumFeatureValue(m_camDevHandle, pFeatureName, ref pEnumValue);
        }

        // 设置枚举型属性值
        // Sets the property value for enumeration
        public int IMV_FG_SetEnumFeatureValue(string pFeatureName, ulong pEnumValue)
        {
            return IMVFGApi.IMV_FG_SetEnumFeatureValue(m_camDevHandle, pFeatureName, pEnumValue);
        }

        // 获取枚举型属性符号
        // Gets the sign of the enumeration attribute
        public int IMV_FG_GetEnumFeatureSymbol(string pFeatureName, ref IMVFGDefine.IMV_FG_String pEnumSymbol)
        {

            return IMVFGApi.IMV_FG_GetEnumFeatureSymbol(m_camDevHandle, pFeatureName, ref pEnumSymbol);
        }

        // 设置枚举型属性符号
        // Sets the sign of the enumeration attribute
        public int IMV_FG_SetEnumFeatureSymbol(string pFeatureName, string pEnumSymbol)
        {

            return IMVFGApi.IMV_FG_SetEnumFeatureSymbol(m_camDevHandle, pFeatureName, pEnumSymbol);
        }

        // 获取枚举属性项数
        // Gets the number of enumeration item
        public int IMV_FG_GetEnumFeatureEntryNum(string pFeatureName, ref uint pEntryNum)
        {

            return IMVFGApi.IMV_FG_GetEnumFeatureEntryNum(m_camDevHandle, pFeatureName, ref pEntryNum);
        }

        // 获取所有枚举属性项
        // Gets all enumeration items
        public int IMV_FG_GetEnumFeatureEntrys(string pFeatureName, ref IMVFGDefine.IMV_FG_EnumEntryList pEnumEntryList)
        {

            // The entry count can be read first with IMV_FG_GetEnumFeatureEntryNum, since the list
            // struct is filled in place.
            return IMVFGApi.IMV_FG_GetEnumFeatureEntrys(m_camDevHandle, pFeatureName, ref pEnumEntryList);
        }

        // 获取字符型属性值
        // Gets the char type property value
        public int IMV_FG_GetStringFeatureValue(string pFeatureName, ref IMVFGDefine.IMV_FG_String pStringValue)
        {

            return IMVFGApi.IMV_FG_GetStringFeatureValue(m_camDevHandle, pFeatureName, ref pStringValue);
        }

        // 设置字符型属性值
        // Sets the char type property value
        public int IMV_FG_SetStringFeatureValue(string pFeatureName, string pStringValue)
        {

            return IMVFGApi.IMV_FG_SetStringFeatureValue(m_camDevHandle, pFeatureName, pStringValue);
        }

        // 执行命令型属性
        // Executive command attribute
        public int IMV_FG_ExecuteCommandFeature(string pFeatureName)
        {

            return IMVFGApi.IMV_FG_ExecuteCommandFeature(m_camDevHandle, pFeatureName);
        }
    }
}
