/* Stand-in for the image work of the capture-card maker's native SDK (MVSDKmd.dll):
 * IMV_FG_PixelConvert, IMV_FG_FlipImage, IMV_FG_RotateImage and IMV_FG_SaveImageToFile, done for real.
 * Sources: Mono8, BayerGR8/RG8/GB8/BG8 (what the simulated camera delivers) and RGB8/BGR8.
 * Conversions go to Mono8, RGB8 or BGR8; Bayer data is demosaicked by the method asked.
 * Rotation is clockwise. BMP is written here; JPEG, PNG and TIFF go to libjpeg, libpng and libtiff.
 * Struct layouts follow IMVFGDefine.cs (64-bit). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <jpeglib.h>
#include <png.h>
#include <tiffio.h>
#include "mvsdkmd.h"

#define IMV_FG_OK 0
#define IMV_FG_ERROR (-101)
#define IMV_FG_INVALID_HANDLE (-102)
#define IMV_FG_INVALID_PARAM (-103)
#define IMV_FG_NO_MEMORY (-108)
#define IMV_FG_NOT_SUPPORT (-113)

enum { PIX_Mono8 = 0x01080001, PIX_BayGR8 = 0x01080008, PIX_BayRG8 = 0x01080009, PIX_BayGB8 = 0x0108000A,
       PIX_BayBG8 = 0x0108000B, PIX_RGB8 = 0x02180014, PIX_BGR8 = 0x02180015 };
enum { DEMOSAIC_NEAREST = 0, DEMOSAIC_BILINEAR = 1, DEMOSAIC_EDGE_SENSING = 2 };
enum { SAVE_BMP = 0, SAVE_JPEG, SAVE_PNG, SAVE_TIFF, SAVE_TIFF_Extend, SAVE_TIFF_RGB, SAVE_TIFF_RGB_Extend };
enum { FLIP_VERTICAL = 0, FLIP_HORIZONTAL };
enum { ROTATE90 = 0, ROTATE180, ROTATE270 };

typedef struct {
    unsigned int nWidth, nHeight;
    int ePixelFormat;
    unsigned char *pSrcData;
    unsigned int nSrcDataLen, nPaddingX, nPaddingY;
    int eBayerDemosaic, eDstPixelFormat;
    unsigned char *pDstBuf;
    unsigned int nDstBufSize, nDstDataLen, nReserved[8];
} IMV_FG_PixelConvertParam;

typedef struct {
    unsigned int nWidth, nHeight;
    int ePixelFormat, eFlipType;
    unsigned char *pSrcData;
    unsigned int nSrcDataLen;
    unsigned char *pDstBuf;
    unsigned int nDstBufSize, nDstDataLen, nReserved[8];
} IMV_FG_FlipImageParam;

typedef struct {
    unsigned int nWidth, nHeight;
    int ePixelFormat, eRotationAngle;
    unsigned char *pSrcData;
    unsigned int nSrcDataLen;
    unsigned char *pDstBuf;
    unsigned int nDstBufSize, nDstDataLen, nReserved[8];
} IMV_FG_RotateImageParam;

typedef struct {
    unsigned int nWidth, nHeight;
    int ePixelFormat;
    unsigned char *pSrcData;
    unsigned int nSrcDataLen;
    int eImageType;
    const char *pImagePath;
    unsigned int nQuality;
    int eBayerDemosaic;
    unsigned int nReserved[8];
} IMV_FG_SaveImageToFileParam;

static int check_handle(void *handle)
{
    if (handle == NULL || !mvsdk_handle_valid(handle))
        return IMV_FG_INVALID_HANDLE;
    return IMV_FG_OK;
}

/* Bytes per pixel of the formats handled here, 0 for any other. */
static int pixel_bytes(int fmt)
{
    switch (fmt) {
    case PIX_Mono8: case PIX_BayGR8: case PIX_BayRG8: case PIX_BayGB8: case PIX_BayBG8: return 1;
    case PIX_RGB8: case PIX_BGR8: return 3;
    }
    return 0;
}

/* Colour (0 R, 1 G, 2 B) of each site of the 2x2 Bayer tile, indexed by (y&1)*2 + (x&1). */
static const unsigned char *bayer_tile(int fmt)
{
    static const unsigned char gr[4] = {1, 0, 2, 1}, rg[4] = {0, 1, 1, 2}, gb[4] = {1, 2, 0, 1}, bg[4] = {2, 1, 1, 0};
    switch (fmt) {
    case PIX_BayGR8: return gr;
    case PIX_BayRG8: return rg;
    case PIX_BayGB8: return gb;
    case PIX_BayBG8: return bg;
    }
    return NULL;
}

typedef struct { const unsigned char *p; size_t stride; int w, h; const unsigned char *tile; } bayer_t;

#define AT(b, x, y) ((int)(b)->p[(size_t)(y) * (b)->stride + (x)])
#define COLOR(b, x, y) ((b)->tile[((y) & 1) * 2 + ((x) & 1)])
#define INSIDE(b, x, y) ((x) >= 0 && (y) >= 0 && (x) < (b)->w && (y) < (b)->h)

/* Nearest neighbour: each missing colour is copied from the first site of that colour among the
 * neighbours right, below, below-right, then left, above and the other diagonals. */
static int nearest(const bayer_t *b, int x, int y, int c)
{
    static const signed char off[8][2] = {{1, 0}, {0, 1}, {1, 1}, {-1, 0}, {0, -1}, {-1, -1}, {1, -1}, {-1, 1}};
    for (int i = 0; i < 8; i++) {
        int nx = x + off[i][0], ny = y + off[i][1];
        if (INSIDE(b, nx, ny) && COLOR(b, nx, ny) == c) return AT(b, nx, ny);
    }
    return 0;
}

/* Bilinear: mean of the 3x3 neighbours of colour c (the 2 or 4 nearest sites of that colour).
 * With g non-NULL the mean is taken of (c - green) and added to the green at (x, y). */
static int neighbour_mean(const bayer_t *b, int x, int y, int c, const unsigned char *g)
{
    int sum = 0, n = 0;
    for (int dy = -1; dy <= 1; dy++)
        for (int dx = -1; dx <= 1; dx++) {
            int nx = x + dx, ny = y + dy;
            if ((dx || dy) && INSIDE(b, nx, ny) && COLOR(b, nx, ny) == c) {
                sum += AT(b, nx, ny) - (g ? g[(size_t)ny * b->w + nx] : 0);
                n++;
            }
        }
    if (n == 0) return 0;
    if (!g) return (sum + n / 2) / n;
    int v = g[(size_t)y * b->w + x] + (sum >= 0 ? (sum + n / 2) / n : -((-sum + n / 2) / n));
    return v < 0 ? 0 : v > 255 ? 255 : v;
}

/* Edge sensing green: interpolate along the direction (horizontal or vertical) with the smaller
 * gradient, both when they are equal or at the border. */
static int edge_green(const bayer_t *b, int x, int y)
{
    if (x > 0 && y > 0 && x < b->w - 1 && y < b->h - 1) {
        int l = AT(b, x - 1, y), r = AT(b, x + 1, y), u = AT(b, x, y - 1), d = AT(b, x, y + 1);
        int gh = abs(l - r), gv = abs(u - d);
        if (gh < gv) return (l + r + 1) / 2;
        if (gv < gh) return (u + d + 1) / 2;
    }
    return neighbour_mean(b, x, y, 1, NULL);
}

/* Demosaics a Bayer image into rgb (w*h*3, R G B order). Edge sensing first completes the green
 * plane along edges, then fills red and blue from the colour differences to that green. */
static int demosaic(const bayer_t *b, int method, unsigned char *rgb)
{
    unsigned char *g = NULL;
    if (method != DEMOSAIC_NEAREST && method != DEMOSAIC_BILINEAR && method != DEMOSAIC_EDGE_SENSING)
        return IMV_FG_NOT_SUPPORT;
    if (method == DEMOSAIC_EDGE_SENSING) {
        if (!(g = malloc((size_t)b->w * b->h))) return IMV_FG_NO_MEMORY;
        for (int y = 0; y < b->h; y++)
            for (int x = 0; x < b->w; x++)
                g[(size_t)y * b->w + x] = COLOR(b, x, y) == 1 ? AT(b, x, y) : edge_green(b, x, y);
    }
    for (int y = 0; y < b->h; y++)
        for (int x = 0; x < b->w; x++) {
            unsigned char *o = rgb + ((size_t)y * b->w + x) * 3;
            int own = COLOR(b, x, y);
            for (int c = 0; c < 3; c++) {
                if (c == own) o[c] = AT(b, x, y);
                else if (method == DEMOSAIC_NEAREST) o[c] = nearest(b, x, y, c);
                else if (method == DEMOSAIC_BILINEAR) o[c] = neighbour_mean(b, x, y, c, NULL);
                else o[c] = c == 1 ? g[(size_t)y * b->w + x] : neighbour_mean(b, x, y, c, g);
            }
        }
    free(g);
    return IMV_FG_OK;
}

/* An image brought to one of two plain forms: 1 channel grey or 3 channels R G B. */
typedef struct { unsigned char *px; int w, h, channels; } plain_t;

/* Reads src (rows of stride bytes) into out; the pixels are malloc'ed, the caller frees them. */
static int to_plain(const unsigned char *src, int fmt, int w, int h, size_t stride, int method, plain_t *out)
{
    out->w = w; out->h = h;
    out->channels = fmt == PIX_Mono8 ? 1 : 3;
    if (!(out->px = malloc((size_t)w * h * out->channels))) return IMV_FG_NO_MEMORY;
    const unsigned char *tile = bayer_tile(fmt);
    if (tile) {
        bayer_t b = {src, stride, w, h, tile};
        int ret = demosaic(&b, method, out->px);
        if (ret != IMV_FG_OK) { free(out->px); out->px = NULL; }
        return ret;
    }
    for (int y = 0; y < h; y++) {
        const unsigned char *s = src + (size_t)y * stride;
        unsigned char *o = out->px + (size_t)y * w * out->channels;
        if (fmt == PIX_BGR8)
            for (int x = 0; x < w; x++) { o[3 * x] = s[3 * x + 2]; o[3 * x + 1] = s[3 * x + 1]; o[3 * x + 2] = s[3 * x]; }
        else
            memcpy(o, s, (size_t)w * out->channels);
    }
    return IMV_FG_OK;
}

static unsigned char luma(const unsigned char *rgb)
{
    return (unsigned char)((77 * rgb[0] + 150 * rgb[1] + 29 * rgb[2] + 128) >> 8);
}

/* Common checks of a source image; returns its bytes per pixel, or 0 after setting *ret. */
static int check_source(void *handle, const void *src, unsigned int w, unsigned int h, int fmt,
                        size_t need, unsigned int len, int *ret)
{
    int bpp = pixel_bytes(fmt);
    if ((*ret = check_handle(handle)) != IMV_FG_OK) return 0;
    *ret = IMV_FG_INVALID_PARAM;
    if (src == NULL || w == 0 || h == 0) return 0;
    if (bpp == 0) { *ret = IMV_FG_NOT_SUPPORT; return 0; }
    if (len < need * bpp) return 0;
    *ret = IMV_FG_OK;
    return bpp;
}

int IMV_FG_PixelConvert(void *handle, IMV_FG_PixelConvertParam *p)
{
    int ret, bpp;
    if (p == NULL) return check_handle(handle) ? IMV_FG_INVALID_HANDLE : IMV_FG_INVALID_PARAM;
    size_t w = p->nWidth, h = p->nHeight;
    if (!(bpp = check_source(handle, p->pSrcData, p->nWidth, p->nHeight, p->ePixelFormat, 0, 0, &ret))) return ret;
    size_t stride = w * bpp + p->nPaddingX; /* nPaddingX bytes end each row but the last */
    if (p->nSrcDataLen < stride * (h - 1) + w * bpp) return IMV_FG_INVALID_PARAM;
    int dst = p->eDstPixelFormat, dbpp = dst == PIX_Mono8 ? 1 : (dst == PIX_RGB8 || dst == PIX_BGR8) ? 3 : 0;
    if (dbpp == 0) return IMV_FG_NOT_SUPPORT;
    if (p->pDstBuf == NULL || p->nDstBufSize < w * h * dbpp) return IMV_FG_INVALID_PARAM;

    plain_t img;
    if ((ret = to_plain(p->pSrcData, p->ePixelFormat, (int)w, (int)h, stride, p->eBayerDemosaic, &img)) != IMV_FG_OK)
        return ret;
    for (size_t i = 0; i < w * h; i++) {
        const unsigned char *s = img.px + i * img.channels;
        unsigned char *o = p->pDstBuf + i * dbpp;
        if (dst == PIX_Mono8) o[0] = img.channels == 1 ? s[0] : luma(s);
        else if (img.channels == 1) o[0] = o[1] = o[2] = s[0];
        else if (dst == PIX_RGB8) { o[0] = s[0]; o[1] = s[1]; o[2] = s[2]; }
        else { o[0] = s[2]; o[1] = s[1]; o[2] = s[0]; }
    }
    free(img.px);
    p->nDstDataLen = (unsigned int)(w * h * dbpp);
    return IMV_FG_OK;
}

int IMV_FG_FlipImage(void *handle, IMV_FG_FlipImageParam *p)
{
    int ret, bpp;
    if (p == NULL) return check_handle(handle) ? IMV_FG_INVALID_HANDLE : IMV_FG_INVALID_PARAM;
    size_t w = p->nWidth, h = p->nHeight;
    if (!(bpp = check_source(handle, p->pSrcData, p->nWidth, p->nHeight, p->ePixelFormat, w * h, p->nSrcDataLen, &ret)))
        return ret;
    if (p->eFlipType != FLIP_VERTICAL && p->eFlipType != FLIP_HORIZONTAL) return IMV_FG_INVALID_PARAM;
    if (p->pDstBuf == NULL || p->nDstBufSize < w * h * bpp) return IMV_FG_INVALID_PARAM;
    size_t row = w * bpp;
    for (size_t y = 0; y < h; y++) {
        const unsigned char *s = p->pSrcData + y * row;
        if (p->eFlipType == FLIP_VERTICAL)
            memcpy(p->pDstBuf + (h - 1 - y) * row, s, row);
        else
            for (size_t x = 0; x < w; x++) memcpy(p->pDstBuf + y * row + (w - 1 - x) * bpp, s + x * bpp, bpp);
    }
    p->nDstDataLen = (unsigned int)(w * h * bpp);
    return IMV_FG_OK;
}

int IMV_FG_RotateImage(void *handle, IMV_FG_RotateImageParam *p)
{
    int ret, bpp;
    if (p == NULL) return check_handle(handle) ? IMV_FG_INVALID_HANDLE : IMV_FG_INVALID_PARAM;
    size_t w = p->nWidth, h = p->nHeight;
    if (!(bpp = check_source(handle, p->pSrcData, p->nWidth, p->nHeight, p->ePixelFormat, w * h, p->nSrcDataLen, &ret)))
        return ret;
    int a = p->eRotationAngle;
    if (a != ROTATE90 && a != ROTATE180 && a != ROTATE270) return IMV_FG_INVALID_PARAM;
    if (p->pDstBuf == NULL || p->nDstBufSize < w * h * bpp) return IMV_FG_INVALID_PARAM;
    size_t dw = a == ROTATE180 ? w : h; /* destination width; 90 and 270 swap the sides */
    for (size_t y = 0; y < h; y++)
        for (size_t x = 0; x < w; x++) {
            size_t dx, dy;
            if (a == ROTATE90) { dx = h - 1 - y; dy = x; }
            else if (a == ROTATE180) { dx = w - 1 - x; dy = h - 1 - y; }
            else { dx = y; dy = w - 1 - x; }
            memcpy(p->pDstBuf + (dy * dw + dx) * bpp, p->pSrcData + (y * w + x) * bpp, bpp);
        }
    p->nDstDataLen = (unsigned int)(w * h * bpp);
    return IMV_FG_OK;
}

static void put16(unsigned char *p, unsigned v) { p[0] = v & 0xFF; p[1] = (v >> 8) & 0xFF; }
static void put32(unsigned char *p, unsigned v) { put16(p, v & 0xFFFF); put16(p + 2, v >> 16); }

/* BMP: bottom-up rows padded to 4 bytes; grey as 8 bits with a grey palette, colour as 24-bit BGR. */
static int save_bmp(const plain_t *im, const char *path)
{
    int bits = im->channels * 8, colors = im->channels == 1 ? 256 : 0;
    size_t row = ((size_t)im->w * im->channels + 3) & ~(size_t)3;
    unsigned off = 54 + colors * 4;
    unsigned char hdr[54] = {'B', 'M'}, pal[4], *line = calloc(1, row);
    FILE *f = fopen(path, "wb");
    if (!f || !line) { if (f) fclose(f); free(line); return IMV_FG_ERROR; }
    put32(hdr + 2, (unsigned)(off + row * im->h));
    put32(hdr + 10, off);
    put32(hdr + 14, 40);
    put32(hdr + 18, im->w);
    put32(hdr + 22, im->h);
    put16(hdr + 26, 1);
    put16(hdr + 28, bits);
    put32(hdr + 34, (unsigned)(row * im->h));
    put32(hdr + 38, 2835);
    put32(hdr + 42, 2835);
    put32(hdr + 46, colors);
    fwrite(hdr, 1, 54, f);
    for (int i = 0; i < colors; i++) { pal[0] = pal[1] = pal[2] = (unsigned char)i; pal[3] = 0; fwrite(pal, 1, 4, f); }
    for (int y = im->h - 1; y >= 0; y--) {
        const unsigned char *s = im->px + (size_t)y * im->w * im->channels;
        for (int x = 0; x < im->w; x++)
            if (im->channels == 1) line[x] = s[x];
            else { line[3 * x] = s[3 * x + 2]; line[3 * x + 1] = s[3 * x + 1]; line[3 * x + 2] = s[3 * x]; }
        fwrite(line, 1, row, f);
    }
    free(line);
    return fclose(f) == 0 ? IMV_FG_OK : IMV_FG_ERROR;
}

static int save_jpeg(const plain_t *im, const char *path, unsigned quality)
{
    struct jpeg_compress_struct c;
    struct jpeg_error_mgr err;
    FILE *f;
    if (im->w > JPEG_MAX_DIMENSION || im->h > JPEG_MAX_DIMENSION) return IMV_FG_NOT_SUPPORT;
    if (!(f = fopen(path, "wb"))) return IMV_FG_ERROR;
    c.err = jpeg_std_error(&err);
    jpeg_create_compress(&c);
    jpeg_stdio_dest(&c, f);
    c.image_width = im->w;
    c.image_height = im->h;
    c.input_components = im->channels;
    c.in_color_space = im->channels == 1 ? JCS_GRAYSCALE : JCS_RGB;
    jpeg_set_defaults(&c);
    jpeg_set_quality(&c, quality > 100 ? 100 : (int)quality, TRUE);
    jpeg_start_compress(&c, TRUE);
    while (c.next_scanline < c.image_height) {
        JSAMPROW r = im->px + (size_t)c.next_scanline * im->w * im->channels;
        jpeg_write_scanlines(&c, &r, 1);
    }
    jpeg_finish_compress(&c);
    jpeg_destroy_compress(&c);
    return fclose(f) == 0 ? IMV_FG_OK : IMV_FG_ERROR;
}

static int save_png(const plain_t *im, const char *path)
{
    png_image p;
    memset(&p, 0, sizeof p);
    p.version = PNG_IMAGE_VERSION;
    p.width = im->w;
    p.height = im->h;
    p.format = im->channels == 1 ? PNG_FORMAT_GRAY : PNG_FORMAT_RGB;
    int ok = png_image_write_to_file(&p, path, 0, im->px, 0, NULL);
    png_image_free(&p);
    return ok ? IMV_FG_OK : IMV_FG_ERROR;
}

/* TIFF with 8 or 16 bits per channel (16-bit values are v * 257); rgb forces three channels. */
static int save_tiff(const plain_t *im, const char *path, int bits, int rgb)
{
    int ch = rgb ? 3 : im->channels, bps = bits / 8, ret = IMV_FG_OK;
    TIFF *t = TIFFOpen(path, "w");
    unsigned char *line = malloc((size_t)im->w * ch * bps);
    if (!t || !line) { if (t) TIFFClose(t); free(line); return IMV_FG_ERROR; }
    TIFFSetField(t, TIFFTAG_IMAGEWIDTH, (uint32_t)im->w);
    TIFFSetField(t, TIFFTAG_IMAGELENGTH, (uint32_t)im->h);
    TIFFSetField(t, TIFFTAG_SAMPLESPERPIXEL, (uint16_t)ch);
    TIFFSetField(t, TIFFTAG_BITSPERSAMPLE, (uint16_t)bits);
    TIFFSetField(t, TIFFTAG_PHOTOMETRIC, ch == 1 ? PHOTOMETRIC_MINISBLACK : PHOTOMETRIC_RGB);
    TIFFSetField(t, TIFFTAG_PLANARCONFIG, PLANARCONFIG_CONTIG);
    TIFFSetField(t, TIFFTAG_ROWSPERSTRIP, (uint32_t)1);
    for (int y = 0; y < im->h && ret == IMV_FG_OK; y++) {
        for (int x = 0; x < im->w; x++)
            for (int c = 0; c < ch; c++) {
                unsigned v = im->px[((size_t)y * im->w + x) * im->channels + (im->channels == 1 ? 0 : c)];
                if (bps == 1) line[(size_t)x * ch + c] = (unsigned char)v;
                else ((uint16_t *)line)[(size_t)x * ch + c] = (uint16_t)(v * 257);
            }
        if (TIFFWriteScanline(t, line, (uint32_t)y, 0) < 0) ret = IMV_FG_ERROR;
    }
    TIFFClose(t);
    free(line);
    return ret;
}

int IMV_FG_SaveImageToFile(void *handle, IMV_FG_SaveImageToFileParam *p)
{
    int ret;
    if (p == NULL) return check_handle(handle) ? IMV_FG_INVALID_HANDLE : IMV_FG_INVALID_PARAM;
    size_t w = p->nWidth, h = p->nHeight;
    int bpp = check_source(handle, p->pSrcData, p->nWidth, p->nHeight, p->ePixelFormat, w * h, p->nSrcDataLen, &ret);
    if (!bpp) return ret;
    if (p->pImagePath == NULL || p->pImagePath[0] == '\0') return IMV_FG_INVALID_PARAM;
    if (p->eImageType < SAVE_BMP || p->eImageType > SAVE_TIFF_RGB_Extend) return IMV_FG_NOT_SUPPORT;

    plain_t img;
    if ((ret = to_plain(p->pSrcData, p->ePixelFormat, (int)w, (int)h, w * bpp, p->eBayerDemosaic, &img)) != IMV_FG_OK)
        return ret;
    switch (p->eImageType) {
    case SAVE_BMP: ret = save_bmp(&img, p->pImagePath); break;
    case SAVE_JPEG: ret = save_jpeg(&img, p->pImagePath, p->nQuality); break;
    case SAVE_PNG: ret = save_png(&img, p->pImagePath); break;
    case SAVE_TIFF: ret = save_tiff(&img, p->pImagePath, 8, 0); break;
    case SAVE_TIFF_Extend: ret = save_tiff(&img, p->pImagePath, 16, 0); break;
    case SAVE_TIFF_RGB: ret = save_tiff(&img, p->pImagePath, 8, 1); break;
    default: ret = save_tiff(&img, p->pImagePath, 16, 1); break;
    }
    free(img.px);
    return ret;
}
