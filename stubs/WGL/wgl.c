/*
 * Stand-in for the Windows WGL and GDI calls (opengl32, gdi32, user32) that part 009 ManagedGL makes,
 * written on top of Mesa's OSMesa software renderer. It is not Windows: it holds only the calls the
 * part (and its example) use, with the behaviour their callers expect.
 *
 * - A window device context (GetDC) is an X11 window on $DISPLAY (a WinForms Control.Handle under
 *   Mono is an X window id). The render context draws into a buffer of the window's size, which
 *   glFlush puts into the window, as a single-buffered Windows window shows its drawing on glFlush.
 * - A memory device context (CreateCompatibleDC) with a 32-bit DIB section selected into it is drawn
 *   straight into the DIB's bits (bottom-up for a positive biHeight, as on Windows).
 * - Handles are slots in a table, so a stale handle fails as it does on Windows instead of crashing.
 * - Every other gl* function is Mesa's own: this library links libOSMesa, so a lookup of a gl* name
 *   in this library finds Mesa's entry.
 */
#include <stdlib.h>
#include <string.h>
#include <stdint.h>
#include <GL/osmesa.h>
#include <X11/Xlib.h>
#include <X11/Xutil.h>

#define MAX_HANDLES 4096
enum kind { FREE, WINDOW_DC, MEMORY_DC, GDI_BITMAP, RENDER_CONTEXT };

struct object {
    enum kind kind;
    /* device contexts */
    Window window;
    int pixel_format;
    unsigned char *buffer;          /* window DC: what the render context draws into */
    int width, height;
    intptr_t selected;              /* memory DC: the bitmap selected into it */
    /* bitmaps */
    void *bits;
    int stock;
    int selected_into;
    /* render contexts */
    OSMesaContext mesa;
};

static struct object objects[MAX_HANDLES];
static Display *display;
static intptr_t stock_bitmap;
static __thread intptr_t current_dc, current_rc;
static void (*mesa_flush)(void);

static intptr_t new_handle(enum kind kind)
{
    for (intptr_t h = 1; h < MAX_HANDLES; h++) {
        if (objects[h].kind == FREE) {
            memset(&objects[h], 0, sizeof objects[h]);
            objects[h].kind = kind;
            return h;
        }
    }
    return 0;
}

static struct object *get(intptr_t h, enum kind kind)
{
    if (h <= 0 || h >= MAX_HANDLES || objects[h].kind != kind)
        return NULL;
    return &objects[h];
}

static struct object *get_dc(intptr_t h)
{
    struct object *o = get(h, WINDOW_DC);
    return o ? o : get(h, MEMORY_DC);
}

/* ---- user32 ---- */

void *GetDC(void *hwnd)
{
    if (!display && !(display = XOpenDisplay(NULL)))
        return NULL;
    XWindowAttributes attributes;
    if (!XGetWindowAttributes(display, (Window)hwnd, &attributes))
        return NULL;
    intptr_t h = new_handle(WINDOW_DC);
    if (h)
        objects[h].window = (Window)hwnd;
    return (void *)h;
}

int ReleaseDC(void *hwnd, void *hdc)
{
    struct object *dc = get((intptr_t)hdc, WINDOW_DC);
    if (!dc || dc->window != (Window)hwnd)
        return 0;
    free(dc->buffer);
    dc->kind = FREE;
    return 1;
}

/* ---- gdi32 ---- */

typedef struct {
    uint32_t biSize; int32_t biWidth, biHeight; uint16_t biPlanes, biBitCount;
    uint32_t biCompression, biSizeImage; int32_t biXPelsPerMeter, biYPelsPerMeter;
    uint32_t biClrUsed, biClrImportant;
} BITMAPINFOHEADER;

typedef struct {
    int32_t bmType, bmWidth, bmHeight, bmWidthBytes; uint16_t bmPlanes, bmBitsPixel; void *bmBits;
} BITMAP;

void *CreateCompatibleDC(void *hdc)
{
    (void)hdc;
    if (!stock_bitmap) {
        stock_bitmap = new_handle(GDI_BITMAP);
        objects[stock_bitmap].stock = 1;
        objects[stock_bitmap].width = objects[stock_bitmap].height = 1;
    }
    intptr_t h = new_handle(MEMORY_DC);
    if (h)
        objects[h].selected = stock_bitmap;
    return (void *)h;
}

/* Only the 32-bit uncompressed DIB that an RGBA pixel format draws into. */
void *CreateDIBSection(void *hdc, const BITMAPINFOHEADER *info, unsigned usage, void **bits, void *section, unsigned offset)
{
    (void)hdc; (void)usage; (void)section; (void)offset;
    if (bits)
        *bits = NULL;
    if (!info || info->biBitCount != 32 || info->biCompression != 0 || info->biWidth <= 0 || info->biHeight == 0)
        return NULL;
    intptr_t h = new_handle(GDI_BITMAP);
    if (!h)
        return NULL;
    struct object *b = &objects[h];
    b->width = info->biWidth;
    b->height = info->biHeight;
    b->bits = calloc((size_t)b->width * abs(b->height), 4);
    if (bits)
        *bits = b->bits;
    return (void *)h;
}

void *SelectObject(void *hdc, void *object)
{
    struct object *dc = get((intptr_t)hdc, MEMORY_DC), *bitmap = get((intptr_t)object, GDI_BITMAP);
    if (!dc || !bitmap)
        return NULL;
    intptr_t old = dc->selected;
    objects[old].selected_into = 0;
    dc->selected = (intptr_t)object;
    bitmap->selected_into = 1;
    return (void *)old;
}

int DeleteObject(void *object)
{
    struct object *bitmap = get((intptr_t)object, GDI_BITMAP);
    if (!bitmap || bitmap->selected_into)
        return 0;
    if (!bitmap->stock) {
        free(bitmap->bits);
        bitmap->kind = FREE;
    }
    return 1;
}

int DeleteDC(void *hdc)
{
    struct object *dc = get((intptr_t)hdc, MEMORY_DC);
    if (!dc)
        return 0;
    objects[dc->selected].selected_into = 0;
    dc->kind = FREE;
    return 1;
}

void *GetCurrentObject(void *hdc, unsigned type)
{
    struct object *dc = get((intptr_t)hdc, MEMORY_DC);
    return dc && type == 7 /* OBJ_BITMAP */ ? (void *)dc->selected : NULL;
}

int GetObjectW(void *object, int size, void *out)
{
    struct object *b = get((intptr_t)object, GDI_BITMAP);
    if (!b || size < (int)sizeof(BITMAP))
        return 0;
    BITMAP bm = { 0, b->width, abs(b->height), b->width * 4, 1, b->stock ? 1 : 32, b->bits };
    memcpy(out, &bm, sizeof bm);
    return sizeof bm;
}

/* One pixel format: 32-bit RGBA with a 24-bit depth and 8-bit stencil buffer. */
int ChoosePixelFormat(void *hdc, const void *descriptor)
{
    return get_dc((intptr_t)hdc) && descriptor ? 1 : 0;
}

int SetPixelFormat(void *hdc, int format, const void *descriptor)
{
    (void)descriptor;
    struct object *dc = get_dc((intptr_t)hdc);
    if (!dc || format != 1 || dc->pixel_format)
        return 0;
    dc->pixel_format = format;
    return 1;
}

/* ---- opengl32: WGL ---- */

void *wglCreateContext(void *hdc)
{
    struct object *dc = get_dc((intptr_t)hdc);
    if (!dc || !dc->pixel_format)
        return NULL;
    OSMesaContext mesa = OSMesaCreateContextExt(OSMESA_BGRA, 24, 8, 0, NULL);
    if (!mesa)
        return NULL;
    intptr_t h = new_handle(RENDER_CONTEXT);
    if (!h) {
        OSMesaDestroyContext(mesa);
        return NULL;
    }
    objects[h].mesa = mesa;
    return (void *)h;
}

static int bind(intptr_t hdc, intptr_t hrc)
{
    struct object *dc = get_dc(hdc), *rc = get(hrc, RENDER_CONTEXT);
    if (!dc || !rc || !dc->pixel_format)
        return 0;
    void *bits;
    int width, height, y_up;
    if (dc->kind == WINDOW_DC) {
        Window root;
        int x, y;
        unsigned w, h, border, depth;
        if (!XGetGeometry(display, dc->window, &root, &x, &y, &w, &h, &border, &depth))
            return 0;
        if (!dc->buffer || dc->width != (int)w || dc->height != (int)h) {
            free(dc->buffer);
            dc->buffer = calloc((size_t)w * h, 4);
            dc->width = w;
            dc->height = h;
        }
        bits = dc->buffer, width = w, height = h, y_up = 0;
    } else {
        struct object *b = &objects[dc->selected];
        if (b->stock)
            return 0;
        bits = b->bits, width = b->width, height = abs(b->height), y_up = b->height > 0;
    }
    if (!OSMesaMakeCurrent(rc->mesa, bits, GL_UNSIGNED_BYTE, width, height))
        return 0;
    OSMesaPixelStore(OSMESA_Y_UP, y_up);
    current_dc = hdc;
    current_rc = hrc;
    return 1;
}

static void unbind(void)
{
    OSMesaMakeCurrent(NULL, NULL, 0, 0, 0);
    current_dc = current_rc = 0;
}

int wglMakeCurrent(void *hdc, void *hrc)
{
    if (!hrc) {
        unbind();
        return 1;
    }
    return bind((intptr_t)hdc, (intptr_t)hrc);
}

int wglDeleteContext(void *hrc)
{
    struct object *rc = get((intptr_t)hrc, RENDER_CONTEXT);
    if (!rc)
        return 0;
    if (current_rc == (intptr_t)hrc)
        unbind();
    OSMesaDestroyContext(rc->mesa);
    rc->kind = FREE;
    return 1;
}

void *wglGetCurrentContext(void) { return (void *)current_rc; }

void *wglGetCurrentDC(void) { return (void *)current_dc; }

/* OSMesa shares lists only at creation: the receiving context, which must hold no lists yet, is made
   again sharing with the source. */
int wglShareLists(void *source, void *target)
{
    struct object *src = get((intptr_t)source, RENDER_CONTEXT), *dst = get((intptr_t)target, RENDER_CONTEXT);
    if (!src || !dst || src == dst)
        return 0;
    OSMesaContext mesa = OSMesaCreateContextExt(OSMESA_BGRA, 24, 8, 0, src->mesa);
    if (!mesa)
        return 0;
    intptr_t dc = current_dc;
    int was_current = current_rc == (intptr_t)target;
    if (was_current)
        unbind();
    OSMesaDestroyContext(dst->mesa);
    dst->mesa = mesa;
    if (was_current)
        bind(dc, (intptr_t)target);
    return 1;
}

void *wglGetProcAddress(const char *name)
{
    return (void *)OSMesaGetProcAddress(name);
}

/* glFlush: Mesa's flush, then a window's drawing is put into the window. */
void glFlush(void)
{
    if (!mesa_flush)
        mesa_flush = (void (*)(void))OSMesaGetProcAddress("glFlush");
    mesa_flush();
    struct object *dc = get(current_dc, WINDOW_DC);
    if (!dc || !dc->buffer)
        return;
    XWindowAttributes attributes;
    if (!XGetWindowAttributes(display, dc->window, &attributes))
        return;
    XImage *image = XCreateImage(display, attributes.visual, attributes.depth, ZPixmap, 0,
                                 (char *)dc->buffer, dc->width, dc->height, 32, dc->width * 4);
    if (!image)
        return;
    GC gc = XCreateGC(display, dc->window, 0, NULL);
    XPutImage(display, dc->window, gc, image, 0, 0, 0, 0, dc->width, dc->height);
    XFreeGC(display, gc);
    image->data = NULL;
    XDestroyImage(image);
    XSync(display, False);
}
