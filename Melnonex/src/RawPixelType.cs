/// <summary>
/// The raw pixel formats Module1's image helpers take, with the GVSP codes that
/// Melnonex.LConv.PixelType gives the same formats.
/// </summary>
internal enum RawPixelType
{
	PixelType_Mono8 = 0x01080001,
	PixelType_Mono10 = 0x01100003,
	PixelType_Mono10_Packed = 0x010C0004,
	PixelType_Mono12 = 0x01100005,
	PixelType_Mono12_Packed = 0x010C0006,
	PixelType_Mono16 = 0x01100007,
	PixelType_BayerGR8 = 0x01080008,
	PixelType_BayerRG8 = 0x01080009,
	PixelType_BayerGB8 = 0x0108000A,
	PixelType_BayerBG8 = 0x0108000B,
	PixelType_BayerGR10 = 0x0110000C,
	PixelType_BayerRG10 = 0x0110000D,
	PixelType_BayerGB10 = 0x0110000E,
	PixelType_BayerBG10 = 0x0110000F,
	PixelType_BayerGR12 = 0x01100010,
	PixelType_BayerRG12 = 0x01100011,
	PixelType_BayerGB12 = 0x01100012,
	PixelType_BayerBG12 = 0x01100013,
	PixelType_BayerGR10_Packed = 0x010C0026,
	PixelType_BayerRG10_Packed = 0x010C0027,
	PixelType_BayerGB10_Packed = 0x010C0028,
	PixelType_BayerBG10_Packed = 0x010C0029,
	PixelType_BayerGR12_Packed = 0x010C002A,
	PixelType_BayerRG12_Packed = 0x010C002B,
	PixelType_BayerGB12_Packed = 0x010C002C,
	PixelType_BayerBG12_Packed = 0x010C002D,
	PixelType_RGB8_Packed = 0x02180014,
	PixelType_BGR8_Packed = 0x02180015,
	PixelType_YUV411_Packed = 0x020C001E,
	PixelType_YUV422_Packed = 0x0210001F,
	PixelType_YUV422_YUYV_Packed = 0x02100032,
	PixelType_YUV444_Packed = 0x02180020,
}

/// <summary>
/// How a raw format's samples are laid out: one value per pixel, values shared across two or more
/// pixels (packed mono, YUV), or a Bayer mosaic of three colours.
/// </summary>
internal enum tPixelScanType
{
	PixelType_Scan_Single,
	PixelType_Scan_Two,
	PixelType_Scan_Three,
}
