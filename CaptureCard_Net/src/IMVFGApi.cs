using System;
using System.Runtime.InteropServices;

namespace CaptureCard_Net
{
    class IMVFGApi
    {
        #region sdk使用步骤
        /*****************************使用步骤****************************/
        /***** 1、IMV_FG_EnumInterface // 枚举接口          ******/
        /***** 2、IMV_FG_OpenInterfaceEx // 打开接口        ******/
        /***** 3、IMV_FG_EnumDevices // 枚举设备            ******/
        /***** 4、IMV_FG_OpenDevice // 打开设备             ******/
        /***** 5、IMV_FG_SetBufferCount // 设置取流缓存个数 ******/
        /***** 6、IMV_FG_StartGrabbingEx // 开始取流        ******/
        /***** 7、IMV_FG_AttachGrabbing // 注册取流回调函数 ******/
        /***** 8、IMV_FG_GetFrame // 获取图像帧数据          ******/
        /***** 9、IMV_FG_ReleaseFrame // 释放图像缓存        ******/
        /***** 10、IMV_FG_StopGrabbing // 停止取流          ******/
        /***** 11、IMV_FG_CloseDevice // 关闭设备           ******/
        /***** 12、IMV_FG_CloseInterface // 关闭接口        ******/
        #endregion

        #region common
        /// <summary>
        /// @brief  获取SDK版本信息
        /// @return 返回版本信息字符串
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern IntPtr IMV_FG_GetVersion();
        #endregion

        #region interface
        /// <summary>
        /// @brief  枚举接口
        /// @param  [in]     interfaceType 采集卡类型
        /// @param  [in/out] pInterfaceList    采集卡列表
        /// @return 成功，返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_EnumInterface(uint interfaceType, ref IMVFGDefine.IMV_FG_INTERFACE_INFO_LIST pInterfaceList);

        /// <summary>
        /// @brief  打开指定接口
        /// @param  [in]  nIndex 接口在列表中的序号
        /// @param  [out] handle 接口创建的句柄，出参
        /// @return 成功，返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_OpenInterface(uint nIndex, ref IntPtr handle);

        /// <summary>
        /// @brief  打开指定接口
        /// @param  [in]  mode        接口句柄创建方式。枚举类型，参见IMV_FG_ECreateHandleMode
        /// @param  [in]  pIdentifier 接口句柄创建方式取IMV_FG_BY_INDEX/IMV_FG_BY_NAME时有效，传入索引/名称
        /// @param  [out] handle      句柄，出参
        /// @return 成功，返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_OpenInterfaceEx(IMVFGDefine.IMV_FG_ECreateHandleMode mode, IntPtr pIdentifier, ref IntPtr handle);

        /// <summary>
        /// @brief  判断接口是否已打开
        /// @param  [in]  handle 接口句柄
        /// @return true，已打开;false，未打开
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_IsOpenInterface(IntPtr handle);

        /// <summary>
        /// @brief  关闭接口
        /// @param  [in]  handle 接口对象对应的句柄
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_CloseInterface(IntPtr handle);

        /// <summary>
        /// @brief  采集卡列表
        /// @param  [in] nInterfaceType        采集卡类型
        /// @param  [in/out] pDeviceList       设备列表
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_EnumDevices(uint nInterfaceType, ref IMVFGDefine.IMV_FG_DEVICE_INFO_LIST pDeviceList);

        /// <summary>
        /// @brief  打开设备
        /// @param  [in]  mode        设备句柄创建方式。枚举类型，参见IMV_FG_ECreateHandleMode
        /// @param  [in]  pIdentifier 设备句柄创建方式取IMV_FG_BY_INDEX/IMV_FG_BY_NAME时有效，传入索引/名称
        /// @param  [out] handle      句柄，出参
        /// @return 成功，返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_OpenDevice(IMVFGDefine.IMV_FG_ECreateHandleMode mode, IntPtr pIdentifier, ref IntPtr handle);

        /// <summary>
        /// @brief  打开设备
        /// @param  [in]  mode        设备句柄创建方式。枚举类型，参见IMV_FG_ECreateHandleMode
        /// @param  [in]  pIdentifier 设备句柄创建方式取IMV_FG_BY_INDEX/IMV_FG_BY_NAME/IMV_FG_BY_SERIAL_NUMBER时有效，传入索引/名称/序列号
        /// @param  [out] handle      句柄，出参
        /// @return 成功，返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_OpenDeviceEx(IMVFGDefine.IMV_FG_ECreateHandleMode mode, IntPtr pIdentifier, ref IntPtr handle);

        /// <summary>
        /// @brief  判断设备是否已打开
        /// @param  [in]  handle 设备句柄
        /// @return true，已打开;false，未打开
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_IsDeviceOpen(IntPtr handle);

        /// <summary>
        /// @brief  关闭设备
        /// @param  [in] handle 设备对象对应的句柄
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// @note   关闭设备，将释放以下资源
        ///         1.与内部 SDK 模块的系统级协议通信
        ///         2.设备相关模块对 SDK 资源的引用关系
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_CloseDevice(IntPtr handle);
        #endregion

        #region Grabbing:Acquiring images
        /// <summary>
        /// @brief  设置取流缓存个数
        /// @param  [in]  handle 设备句柄
        /// @param  [in]  nSize  取流时内部申请的采图缓存大小
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SetBufferCount(IntPtr handle, uint nSize);

        /// <summary>
        /// @brief  开始采集图像
        /// @param  [in]  handle 设备句柄
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_StartGrabbing(IntPtr handle);

        /// <summary>
        /// @brief  开始采集图像（扩展接口）
        /// @param  [in]  handle 设备句柄
        /// @param  [in]  strategy 拉流继续和停止的控制参数，SDK内部支持
        ///                        一直取流不停止和取到指定图像后停止两种方式。
        /// @param  [in]  maxImagesGrabbed 停止取流时SDK流收到的最大图像数量。
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_StartGrabbingEx(IntPtr handle, ulong maxImagesGrabbed, IMVFGDefine.IMV_FG_EGrabStrategy strategy);

        /// <summary>
        /// @brief  判断图像采集是否已经开始
        /// @param  [in]  handle 设备句柄
        /// @return true，已开始采集;false，未开始采集
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_IsGrabbing(IntPtr handle);

        /// <summary>
        /// @brief  停止采集
        /// @param  [in]  handle 设备句柄
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_StopGrabbing(IntPtr handle);

        /// <summary>
        /// @brief  注册回调函数设置为图像采集的信息处理方式
        /// @param  [in]  handle 设备句柄
        /// @param  [in]  proc   图像处理的回调函数指针
        /// @param  [in]  pUser  用户自定义变量
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_AttachGrabbing(IntPtr handle, IMVFGDefine.IMV_FG_FrameCallBack proc, IntPtr pUser);

        /// <summary>
        /// @brief  主动获取一帧图像（需要开启图像采集 IMV_FG_StartGrabbing）
        /// @param  [in]       handle    设备句柄
        /// @param  [in/out]   pFrame    图像信息结构体指针
        /// @param  [in]       timeoutMS 等待超时时间，单位是毫秒，当值为INFINITE时，表示无限等待，直到收到一帧图像
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// @note   需要注意的是，调用GetFrame前需要调用StartGrabbing开启图像采集
        ///         GetFrame用于主动获取一帧图像，与用户回调方式在图像获取的机制上基本相同
        ///         根据用户不同的设定，对该帧数据的部分属性进行变换
        ///         该接口的实现中将会为图像数据分配空间，因此在调用此函数后，需要调用ReleaseFrame来释放图像缓存
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetFrame(IntPtr handle, ref IMVFGDefine.IMV_FG_Frame pFrame, uint timeoutMS);

        /// <summary>
        /// @brief 释放图像缓存
        /// @param  [in]       handle  设备句柄
        /// @param  [in/out]   pFrame  图像信息结构体指针
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// @note   需要注意的是，调用该接口将会释放IMV_FG_GetFrame接口开辟的图像数据空间，在主动获取图像时是必须调用该接口
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_ReleaseFrame(IntPtr handle, ref IMVFGDefine.IMV_FG_Frame pFrame);

        /// <summary>
        /// @brief 克隆图像信息
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFrame        原始图像信息结构体指针
        /// @param  [in/out]   pCloneFrame   克隆图像信息结构体指针
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// @note   克隆后的图像拷贝了图像数据也拷贝了图像属性
        ///         鉴于修改图像属性可能导致数据出错，调用者不要拷贝对克隆后的图像属性的修改，
        ///         更严格来说，克隆后的图像数据以只读访问为佳
        ///         需要注意的是，使用该接口后需要使用ReleaseFrame释放内存，防止内存泄漏
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_CloneFrame(IntPtr handle, ref IMVFGDefine.IMV_FG_Frame pFrame, ref IMVFGDefine.IMV_FG_Frame pCloneFrame);

        /// <summary>
        /// @brief 获取流信息
        /// @param  [in]       handle         设备句柄
        /// @param  [out]      pStreamStatsInfo        流信息
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// @note   此函数用于获取开启图像数据流后的相关信息，包括帧率、带宽、丢包数等
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetStatisticsInfo(IntPtr handle, ref IMVFGDefine.IMV_FG_StreamStatisticsInfo pStreamStatsInfo);

        /// <summary>
        /// @brief 重置流信息
        /// @param  [in]       handle         设备句柄
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_ResetStatisticsInfo(IntPtr handle);
        #endregion

        #region Grabbing:GenICam
        /// <summary>
        /// @brief 下载相机 XML 文件
        /// @param  [in]  handle        设备句柄
        /// @param  [in]  pFullFileName XML 文件保存全路径名
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_DownLoadGenICamXML(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFullFileName);

        /// <summary>
        /// @brief 保存当前设备配置
        /// @param  [in]  handle        设备句柄
        /// @param  [in]  pFullFileName 设备文件保存路径全名
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SaveDeviceCfg(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFullFileName);

        /// <summary>
        /// @brief 批量加载文件中的设备配置，并验证设备配置是否生效
        /// @param  [in]  handle        设备句柄
        /// @param  [in]  pFullFileName 设备配置文件全名
        /// @param  [in/out]  pErrorList        出错属性的属性名
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// @note   验证失败的设备配置以列表形式输出，列表元素为属性名
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_LoadDeviceCfg(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFullFileName, ref IMVFGDefine.IMV_FG_ErrorList pErrorList);
        #endregion

        #region GenTL:video_common
        /// <summary>
        /// @brief 判断属性是否可用
        /// @param  [in]       handle         设备句柄
        /// @param  [in]       pFeatureName   待查询的属性结点名
        /// @return true，当前处于可用状态;false，当前处于不可用状态
        /// @note   可用表示当前对象创建的属性结点可以被访问，不可用表示当前对象创建的属性结点不可被访问
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_FeatureIsAvailable(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName);

        /// <summary>
        /// @brief 判断属性是否可读
        /// @param  [in]       handle         设备句柄
        /// @param  [in]       pFeatureName   待查询属性名
        /// @return true，属性可读;false，属性不可读
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_FeatureIsReadable(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName);

        /// <summary>
        /// @brief 判断属性是否可写
        /// @param  [in]       handle         设备句柄
        /// @param  [in]       pFeatureName   待查询属性名
        /// @return true，属性可写;false，属性不可写
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_FeatureIsWriteable(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName);

        /// <summary>
        /// @brief 判断属性是否可流化
        /// @param  [in]       handle         设备句柄
        /// @param  [in]       pFeatureName   待查询属性名
        /// @return true，属性可流化;false，属性不可流化
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_FeatureIsStreamable(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName);

        /// <summary>
        /// @brief 判断属性是否有效
        /// @param  [in]       handle         设备句柄
        /// @param  [in]       pFeatureName   待查询属性名
        /// @return true，属性有效;false，属性无效
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_FeatureIsValid(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName);

        /// <summary>
        /// @brief 获取属性类型
        /// @param  [in]       handle          设备句柄
        /// @param  [in]       pFeatureName    属性名
        /// @param  [in/out]   pPropertyType   属性类型
        /// @return true，成功;false，失败
        /// @note   获取到的属性类型的类型为IMV_FG_EFeatureType枚举
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        public static extern bool IMV_FG_GetFeatureType(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref IMVFGDefine.IMV_FG_EFeatureType pPropertyType);
        #endregion

        #region GenTL:video_Int
        /// <summary>
        /// @brief  读取Integer类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pIntValue     属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetIntFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref Int64 pIntValue);

        /// <summary>
        /// @brief  获取Integer类型属性可设置的最小值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pIntValue     属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetIntFeatureMin(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref Int64 pIntValue);

        /// <summary>
        /// @brief  获取Integer类型属性可设置的最大值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pIntValue     属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetIntFeatureMax(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref Int64 pIntValue);

        /// <summary>
        /// @brief  获取Integer类型属性每次可设置的增量值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pIntValue     属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetIntFeatureInc(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref Int64 pIntValue);

        /// <summary>
        /// @brief  设置Integer类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in]       pIntValue     属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SetIntFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, Int64 pIntValue);
        #endregion

        #region GenTL:video_Double
        /// <summary>
        /// @brief  读取Double类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pDoubleValue  属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetDoubleFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref double pDoubleValue);

        /// <summary>
        /// @brief  获取Double类型属性可设置的最小值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pDoubleValue  属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetDoubleFeatureMin(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref double pDoubleValue);

        /// <summary>
        /// @brief  获取Double类型属性可设置的最大值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pDoubleValue  属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetDoubleFeatureMax(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref double pDoubleValue);
        
        /// <summary>
        /// @brief  设置Double类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in]       pDoubleValue  属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SetDoubleFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, double pDoubleValue);
        #endregion

        #region GenTL:video_Boolean
        /// <summary>
        /// @brief  读取Bool类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pBoolValue    属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetBoolFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref bool pBoolValue);

        /// <summary>
        /// @brief  设置Bool类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in]       pBoolValue    属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SetBoolFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, bool pBoolValue);
        #endregion

        #region GenTL:video_Enumeration
        /// <summary>
        /// @brief  读取Enum类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pEnumValue    属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetEnumFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref UInt64 pEnumValue);

        /// <summary>
        /// @brief  设置Enum类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in]       enumValue     属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SetEnumFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, UInt64 enumValue);

        /// <summary>
        /// @brief  获取Enum类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pEnumSymbol   属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetEnumFeatureSymbol(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref IMVFGDefine.IMV_FG_String pEnumSymbol);

        /// <summary>
        /// @brief  设置Enum类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in]       pEnumSymbol   属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SetEnumFeatureSymbol(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, [MarshalAs(UnmanagedType.LPStr)] string pEnumSymbol);

        /// <summary>
        /// @brief  读取Enumeration类型属性拥有的枚举项个数
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pEntryNum     枚举项个数
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetEnumFeatureEntryNum(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref UInt32 pEntryNum);

        /// <summary>
        /// @brief  获取Enumeration类型属性当前可用的所有枚举项
        /// @param  [in]       handle         设备句柄
        /// @param  [in]       pFeatureName   属性名
        /// @param  [in/out]   pEnumEntryList 枚举项列表
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetEnumFeatureEntrys(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref IMVFGDefine.IMV_FG_EnumEntryList pEnumEntryList);
        #endregion

        #region GenTL:video_String
        /// <summary>
        /// @brief  获取String类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in/out]   pStringValue  属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_GetStringFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, ref IMVFGDefine.IMV_FG_String pStringValue);

        /// <summary>
        /// @brief  设置String类型属性的属性值
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @param  [in]       pStringValue  属性值
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SetStringFeatureValue(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName, [MarshalAs(UnmanagedType.LPStr)] string pStringValue);
        #endregion

        #region GenTL:video_Command
        /// <summary>
        /// @brief  执行Command类型属性
        /// @param  [in]       handle        设备句柄
        /// @param  [in]       pFeatureName  属性名
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_ExecuteCommandFeature(IntPtr handle, [MarshalAs(UnmanagedType.LPStr)] string pFeatureName);
        #endregion

        #region ImageProcess
        /// <summary>
        /// @brief  图像转换
        /// @param  [in]   handle             设备句柄
        /// @param  [in]   pstPixelConvertParam        图像转换信息结构体指针
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_PixelConvert(IntPtr handle, ref IMVFGDefine.IMV_FG_PixelConvertParam pstPixelConvertParam);

        /// <summary>
        /// @brief  图像翻转
        /// @param  [in]     handle             设备句柄
        /// @param  [in]     pstFlipImageParam     图像翻转信息结构体
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_FlipImage(IntPtr handle, ref IMVFGDefine.IMV_FG_FlipImageParam pstFlipImageParam);

        /// <summary>
        /// @brief  图像旋转
        /// @param  [in]     handle             设备句柄
        /// @param  [in]     pstRotateImageParam     图像旋转信息结构体
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_RotateImage(IntPtr handle, ref IMVFGDefine.IMV_FG_RotateImageParam pstRotateImageParam);
        #endregion

        #region EventArg
        /// <summary>
        /// @brief  订阅连接状态
        /// @param  [in]  handle 设备句柄
        /// @param  [in]  proc   连接状态回调函数指针
        /// @param  [in]  pUser  用户自定义变量
        /// @return 成功,返回IMV_FG_OK; 失败，返回错误码 
        /// @note   断开后设备仍处于可打开状态，若希望停止取流，需要手动调用IMV_FG_StopGrabbing停止取流
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SubscribeConnectArg(IntPtr handle, IMVFGDefine.IMV_FG_ConnectCallBack proc, IntPtr pUser);

        /// <summary>
        /// @brief  订阅消息通道事件
        /// @param  [in]   handle 句柄
        ///                多网卡模式下，该句柄由当前设备所属网卡的IMV_FG_OpenDeviceEx接口打开获取；
        ///                单网卡及多设备模式下，该句柄由IMV_FG_OpenDeviceEx接口打开获取。
        /// @param  [in]   proc  事件回调函数
        /// @param  [in]   pUser 用户数据，用户自定义变量         
        /// @return 成功，返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SubscribeMsgChannelArg(IntPtr handle, IMVFGDefine.IMV_FG_MsgChannelCallBack proc, IntPtr pUser);
        #endregion

        #region SaveImage
        /// <summary>
        /// @brief  保存图片为JPG/PNG/BMP/TIFF/RAW
        /// @param  [in]   handle                       设备句柄
        /// @param  [in]   pstSaveImageToFileParam      保存图片参数
        /// @return 成功，返回IMV_FG_OK; 失败，返回错误码
        /// </summary>
        [DllImport("MVSDKmd.dll", CallingConvention = CallingConvention.StdCall)]
        public static extern int IMV_FG_SaveImageToFile(IntPtr handle, ref IMVFGDefine.IMV_FG_SaveImageToFileParam pstSaveImageToFileParam);
        #endregion
    }
}
