/*
 * Stand-in for the native ExtractIcon.dll helper, which cannot be had here. Built as
 * libExtractIcon.so beside the program, where Mono finds it for DllImport("ExtractIcon.dll").
 *
 * GetIconEx(path, cx, cy): 0 when the file is missing; otherwise a cx x cy icon handle made with
 * libgdiplus (the library behind System.Drawing under Mono), which Icon.FromHandle takes. The
 * icon is one colour worked out from the file's first bytes, so different programs look
 * different. CheckHardware: false. GetSysRed/Green/Blue: the selection colour.
 */
#include <dlfcn.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>

typedef int (*CreateBitmapFn)(int, int, int, int, unsigned char *, void **);
typedef int (*GraphicsFn)(void *, void **);
typedef int (*ClearFn)(void *, uint32_t);
typedef int (*DeleteFn)(void *);
typedef int (*HiconFn)(void *, void **);

/* UTF-16 path to UTF-8, with backslashes turned into slashes. */
static char *to_path(const uint16_t *w)
{
    size_t n = 0;
    while (w[n]) n++;
    char *s = malloc(n * 3 + 1), *p = s;
    for (size_t i = 0; i < n; i++) {
        uint16_t c = w[i];
        if (c == '\\') *p++ = '/';
        else if (c < 0x80) *p++ = (char)c;
        else if (c < 0x800) { *p++ = 0xC0 | (c >> 6); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xE0 | (c >> 12); *p++ = 0x80 | ((c >> 6) & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return s;
}

void *GetIconEx(const uint16_t *fileName, int cx, int cy)
{
    char *path = to_path(fileName);
    FILE *f = fopen(path, "rb");
    free(path);
    if (!f) return NULL;
    uint32_t hash = 2166136261u;
    unsigned char buf[4096];
    size_t got = fread(buf, 1, sizeof buf, f);
    fclose(f);
    for (size_t i = 0; i < got; i++) hash = (hash ^ buf[i]) * 16777619u;

    void *gdip = dlopen("libgdiplus.so.0", RTLD_LAZY);
    if (!gdip) return NULL;
    CreateBitmapFn createBitmap = (CreateBitmapFn)dlsym(gdip, "GdipCreateBitmapFromScan0");
    GraphicsFn getGraphics = (GraphicsFn)dlsym(gdip, "GdipGetImageGraphicsContext");
    ClearFn clear = (ClearFn)dlsym(gdip, "GdipGraphicsClear");
    DeleteFn deleteGraphics = (DeleteFn)dlsym(gdip, "GdipDeleteGraphics");
    HiconFn createHicon = (HiconFn)dlsym(gdip, "GdipCreateHICONFromBitmap");
    void *bitmap = NULL, *graphics = NULL, *hicon = NULL;
    if (createBitmap(cx, cy, 0, 0x0026200A /* 32bpp ARGB */, NULL, &bitmap) != 0) return NULL;
    if (getGraphics(bitmap, &graphics) == 0) {
        clear(graphics, 0xFF000000u | (hash & 0x00FFFFFFu));
        deleteGraphics(graphics);
    }
    if (createHicon(bitmap, &hicon) != 0) return NULL;
    return hicon;
}

int CheckHardware(void) { return 0; }

unsigned char GetSysRed(void) { return 51; }
unsigned char GetSysGreen(void) { return 153; }
unsigned char GetSysBlue(void) { return 255; }
