/*
 * Stand-in for the Windows user32.dll and gdi32.dll calls that Module1's HR_BmpRender makes:
 * GetDC, ReleaseDC, GetClientRect (user32) and CreateDIBitmap, CreateCompatibleDC, SelectObject,
 * SetStretchBltMode, StretchBlt, DeleteObject, DeleteDC (gdi32). Windows live in memory only.
 *
 * This one file is built into libuser32.dll.so and libgdi32.dll.so, the files .NET loads for
 * DllImport("user32.dll") and DllImport("gdi32.dll"). Every handle carries its own state, so the
 * two copies work on each other's handles.
 *
 * CreateMemoryWindow is no Windows call: it gives a test or an example a window with a client area
 * of the size asked. When the environment variable GDI_WINDOW_DIR names a folder, each StretchBlt
 * into a window writes the window's surface there as window<N>.bmp, N counting windows from 1.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { int32_t left, top, right, bottom; } RECT;

typedef struct {
    uint32_t biSize;
    int32_t biWidth, biHeight;
    uint16_t biPlanes, biBitCount;
    uint32_t biCompression, biSizeImage;
    int32_t biXPelsPerMeter, biYPelsPerMeter;
    uint32_t biClrUsed, biClrImportant;
} BITMAPINFOHEADER;

enum { KIND_BITMAP = 0x47444901, KIND_WINDOW, KIND_DC };
enum { CBM_INIT = 4, DIB_RGB_COLORS = 0, BLACKONWHITE = 1 };
#define SRCCOPY 0x00CC0020u

/* A bitmap or a window's client area: 3 bytes (blue, green, red) per pixel, rows top-down. */
typedef struct {
    int kind;
    int width, height;
    int selected;   /* DCs holding this bitmap */
    int id;         /* windows only */
    uint8_t *bgr;
} Surface;

typedef struct {
    int kind;
    Surface *window;    /* set for a window's DC */
    Surface *bitmap;    /* the bitmap selected into a memory DC */
    Surface *stock;     /* the 1x1 bitmap a memory DC starts with */
    int stretch_mode;
} DC;

static int next_window;

static Surface *surface_new(int kind, int width, int height)
{
    Surface *s = calloc(1, sizeof(Surface));
    if (s == NULL)
        return NULL;
    s->kind = kind;
    s->width = width;
    s->height = height;
    s->bgr = calloc((size_t)width * height * 3 + 1, 1);
    if (s->bgr == NULL) {
        free(s);
        return NULL;
    }
    return s;
}

static Surface *as_surface(void *p, int kind)
{
    return (p != NULL && ((Surface *)p)->kind == kind) ? p : NULL;
}

static DC *as_dc(void *p)
{
    return (p != NULL && ((DC *)p)->kind == KIND_DC) ? p : NULL;
}

/* The surface a DC draws on: its window's, or the bitmap selected into it. */
static Surface *dc_surface(DC *dc)
{
    return dc == NULL ? NULL : dc->window != NULL ? dc->window : dc->bitmap;
}

void *CreateMemoryWindow(int width, int height)
{
    if (width < 0 || height < 0)
        return NULL;
    Surface *w = surface_new(KIND_WINDOW, width, height);
    if (w != NULL)
        w->id = ++next_window;
    return w;
}

void *GetDC(void *hwnd)
{
    Surface *w = as_surface(hwnd, KIND_WINDOW);
    DC *dc = w == NULL ? NULL : calloc(1, sizeof(DC));
    if (dc == NULL)
        return NULL;
    dc->kind = KIND_DC;
    dc->window = w;
    dc->stretch_mode = BLACKONWHITE;
    return dc;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    DC *dc = as_dc(hdc);
    if (dc == NULL || dc->window == NULL || dc->window != hwnd)
        return 0;
    dc->kind = 0;
    free(dc);
    return 1;
}

int GetClientRect(void *hwnd, RECT *rect)
{
    Surface *w = as_surface(hwnd, KIND_WINDOW);
    if (w == NULL || rect == NULL)
        return 0;
    rect->left = rect->top = 0;
    rect->right = w->width;
    rect->bottom = w->height;
    return 1;
}

/* A device-dependent bitmap of the header's size; with CBM_INIT it takes the DIB bits, whose rows
 * are padded to 4 bytes and bottom-up unless the height is negative. 8, 24 and 32 bits per pixel,
 * uncompressed, the palette (for 8) holding colours. */
void *CreateDIBitmap(void *hdc, const BITMAPINFOHEADER *header, uint32_t init, const void *bits,
                     const BITMAPINFOHEADER *info, uint32_t usage)
{
    (void)hdc;
    if (header == NULL || header->biWidth < 0)
        return NULL;
    int width = header->biWidth, height = abs(header->biHeight);
    if (!(init & CBM_INIT))
        return surface_new(KIND_BITMAP, width, height);
    if (bits == NULL || info == NULL || usage != DIB_RGB_COLORS || info->biCompression != 0)
        return NULL;
    int bpp = info->biBitCount;
    if (bpp != 8 && bpp != 24 && bpp != 32)
        return NULL;
    Surface *s = surface_new(KIND_BITMAP, width, height);
    if (s == NULL)
        return NULL;
    const uint8_t *palette = (const uint8_t *)info + info->biSize;
    int colours = info->biClrUsed ? (int)info->biClrUsed : 256;
    size_t stride = ((size_t)width * bpp + 31) / 32 * 4;
    int dib_height = abs(info->biHeight);
    for (int y = 0; y < height && y < dib_height; y++) {
        const uint8_t *row = (const uint8_t *)bits
            + stride * (size_t)(info->biHeight > 0 ? dib_height - 1 - y : y);
        uint8_t *out = s->bgr + (size_t)y * width * 3;
        for (int x = 0; x < width && x < info->biWidth; x++, out += 3) {
            if (bpp == 8) {
                int i = row[x] < colours ? row[x] : 0;
                memcpy(out, palette + 4 * i, 3);
            } else {
                memcpy(out, row + (size_t)x * (bpp / 8), 3);
            }
        }
    }
    return s;
}

/* A memory DC, holding a 1x1 bitmap until another is selected. */
void *CreateCompatibleDC(void *hdc)
{
    (void)hdc;
    DC *dc = calloc(1, sizeof(DC));
    if (dc == NULL)
        return NULL;
    dc->kind = KIND_DC;
    dc->stretch_mode = BLACKONWHITE;
    dc->stock = dc->bitmap = surface_new(KIND_BITMAP, 1, 1);
    if (dc->stock == NULL) {
        free(dc);
        return NULL;
    }
    dc->stock->selected = 1;
    return dc;
}

/* Bitmaps only, into memory DCs only; returns the bitmap it replaces. */
void *SelectObject(void *hdc, void *obj)
{
    DC *dc = as_dc(hdc);
    Surface *bitmap = as_surface(obj, KIND_BITMAP);
    if (dc == NULL || dc->window != NULL || bitmap == NULL)
        return NULL;
    Surface *old = dc->bitmap;
    old->selected--;
    bitmap->selected++;
    dc->bitmap = bitmap;
    return old;
}

int SetStretchBltMode(void *hdc, int mode)
{
    DC *dc = as_dc(hdc);
    if (dc == NULL || mode < 1 || mode > 4)
        return 0;
    int old = dc->stretch_mode;
    dc->stretch_mode = mode;
    return old;
}

static void write_window(const Surface *w)
{
    const char *dir = getenv("GDI_WINDOW_DIR");
    if (dir == NULL || *dir == 0)
        return;
    char path[4096];
    snprintf(path, sizeof path, "%s/window%d.bmp", dir, w->id);
    FILE *f = fopen(path, "wb");
    if (f == NULL)
        return;
    uint32_t stride = ((uint32_t)w->width * 3 + 3) & ~3u, image = stride * w->height;
    uint8_t file[14] = { 'B', 'M' };
    uint32_t size = 54 + image, offset = 54;
    memcpy(file + 2, &size, 4);
    memcpy(file + 10, &offset, 4);
    BITMAPINFOHEADER info = { 40, w->width, w->height, 1, 24, 0, image, 0, 0, 0, 0 };
    fwrite(file, 1, 14, f);
    fwrite(&info, 1, 40, f);
    uint8_t pad[3] = { 0 };
    for (int y = w->height - 1; y >= 0; y--) {
        fwrite(w->bgr + (size_t)y * w->width * 3, 1, (size_t)w->width * 3, f);
        fwrite(pad, 1, stride - (uint32_t)w->width * 3, f);
    }
    fclose(f);
}

/* Scales the source rectangle onto the destination one, taking for each destination pixel the
 * source pixel it falls on; pixels outside either surface are left alone. Copy only (SRCCOPY). */
int StretchBlt(void *hdest, int x, int y, int width, int height, void *hsrc, int sx, int sy,
               int swidth, int sheight, uint32_t rop)
{
    DC *dest_dc = as_dc(hdest);
    Surface *dest = dc_surface(dest_dc), *src = dc_surface(as_dc(hsrc));
    if (dest == NULL || src == NULL || rop != SRCCOPY || width <= 0 || height <= 0
        || swidth <= 0 || sheight <= 0)
        return 0;
    for (int j = 0; j < height; j++) {
        int dy = y + j, py = sy + (int)((int64_t)j * sheight / height);
        if (dy < 0 || dy >= dest->height || py < 0 || py >= src->height)
            continue;
        for (int i = 0; i < width; i++) {
            int dx = x + i, px = sx + (int)((int64_t)i * swidth / width);
            if (dx < 0 || dx >= dest->width || px < 0 || px >= src->width)
                continue;
            memcpy(dest->bgr + ((size_t)dy * dest->width + dx) * 3,
                   src->bgr + ((size_t)py * src->width + px) * 3, 3);
        }
    }
    if (dest_dc->window != NULL)
        write_window(dest);
    return 1;
}

/* Bitmaps only, and not while a DC holds them. */
int DeleteObject(void *obj)
{
    Surface *bitmap = as_surface(obj, KIND_BITMAP);
    if (bitmap == NULL || bitmap->selected > 0)
        return 0;
    bitmap->kind = 0;
    free(bitmap->bgr);
    free(bitmap);
    return 1;
}

/* Memory DCs only; a window's DC goes back through ReleaseDC. */
int DeleteDC(void *hdc)
{
    DC *dc = as_dc(hdc);
    if (dc == NULL || dc->window != NULL)
        return 0;
    dc->bitmap->selected--;
    DeleteObject(dc->stock);
    dc->kind = 0;
    free(dc);
    return 1;
}
