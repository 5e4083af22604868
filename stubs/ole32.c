/* Stand-in for Windows' COM runtime (ole32.dll) and the native barcode reader control:
   CoCreateInstance makes a reader object that decodes images with MagickWand and zbar.
   RegMe accepts no licence code. */
#include <iconv.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <zbar.h>
#include <wand/MagickWand.h>

#define E_NOTIMPL 0x80004001
#define E_NOINTERFACE 0x80004002
#define E_FILENOTFOUND 0x80070002
#define E_INVALIDARG 0x80070057

typedef struct { uint32_t a; uint16_t b, c; uint8_t d[8]; } GUID;
static const GUID CLSID_Reader = {0xE7DAAFE6, 0x81F3, 0x4DBC, {0xAF, 0x7F, 0x44, 0x54, 0x8D, 0x85, 0xA9, 0xD2}};
static const GUID IID_IUnknown = {0, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID_Reader = {0x49EB7C97, 0x9D6A, 0x43EF, {0xA0, 0x3D, 0x15, 0xFB, 0xE5, 0xF6, 0xDA, 0x9E}};

typedef struct { void **vtbl; int refs; zbar_image_t *image; int count; } Reader;

static char *convert(const char *to, const char *from, const char *in, size_t size, size_t *outsize)
{
    iconv_t cd = iconv_open(to, from);
    size_t left = size * 2 + 2;
    char *out = calloc(left, 1), *p = out;
    iconv(cd, (char **)&in, &size, &p, &left);
    iconv_close(cd);
    *outsize = p - out;
    return out;
}

static uint16_t *bstr(const char *text)
{
    size_t size;
    char *utf16 = convert("UTF-16LE", "UTF-8", text, strlen(text), &size);
    uint32_t *p = malloc(4 + size + 2);
    *p = size;
    memcpy(p + 1, utf16, size + 2);
    free(utf16);
    return (uint16_t *)(p + 1);
}

static long QueryInterface(Reader *o, const GUID *iid, void **out)
{
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) && memcmp(iid, &IID_Reader, sizeof(GUID))) {
        *out = NULL;
        return E_NOINTERFACE;
    }
    *out = o;
    o->refs++;
    return 0;
}

static long AddRef(Reader *o) { return ++o->refs; }

static long Release(Reader *o)
{
    if (--o->refs)
        return o->refs;
    if (o->image)
        zbar_image_destroy(o->image);
    free(o);
    return 0;
}

static long NotImpl(void) { return E_NOTIMPL; }

static long ReadBarcodes(Reader *o, const uint16_t *path)
{
    size_t size;
    char *name = convert("UTF-8", "UTF-16LE", (const char *)path, ((uint32_t *)path)[-1], &size);
    MagickWand *wand = NewMagickWand();
    int ok = MagickReadImage(wand, name);
    free(name);
    if (o->image)
        zbar_image_destroy(o->image);
    o->image = NULL;
    o->count = 0;
    if (!ok) {
        DestroyMagickWand(wand);
        return E_FILENOTFOUND;
    }
    size_t width = MagickGetImageWidth(wand), height = MagickGetImageHeight(wand);
    unsigned char *gray = malloc(width * height);
    MagickExportImagePixels(wand, 0, 0, width, height, "I", CharPixel, gray);
    DestroyMagickWand(wand);
    o->image = zbar_image_create();
    zbar_image_set_format(o->image, zbar_fourcc('Y', '8', '0', '0'));
    zbar_image_set_size(o->image, width, height);
    zbar_image_set_data(o->image, gray, width * height, zbar_image_free_data);
    zbar_image_scanner_t *scanner = zbar_image_scanner_create();
    zbar_image_scanner_set_config(scanner, 0, ZBAR_CFG_ENABLE, 1);
    o->count = zbar_scan_image(scanner, o->image);
    zbar_image_scanner_destroy(scanner);
    return 0;
}

static long GetCount(Reader *o, int *count)
{
    *count = o->count;
    return 0;
}

static const zbar_symbol_t *Symbol(Reader *o, int index)
{
    if (index < 0 || index >= o->count)
        return NULL;
    const zbar_symbol_t *symbol = zbar_image_first_symbol(o->image);
    while (index--)
        symbol = zbar_symbol_next(symbol);
    return symbol;
}

static long GetBarcodeType(Reader *o, int index, uint16_t **type)
{
    const zbar_symbol_t *symbol = Symbol(o, index);
    if (!symbol)
        return E_INVALIDARG;
    *type = bstr(zbar_get_symbol_name(zbar_symbol_get_type(symbol)));
    return 0;
}

static long GetBarcodeValue(Reader *o, int index, uint16_t **value)
{
    const zbar_symbol_t *symbol = Symbol(o, index);
    if (!symbol)
        return E_INVALIDARG;
    *value = bstr(zbar_symbol_get_data(symbol));
    return 0;
}

/* side: 0 left, 1 top, 2 right, 3 bottom of the box around zbar's location points */
static long Box(Reader *o, int index, int side, int *edge)
{
    const zbar_symbol_t *symbol = Symbol(o, index);
    if (!symbol)
        return E_INVALIDARG;
    for (unsigned i = 0; i < zbar_symbol_get_loc_size(symbol); i++) {
        int v = side & 1 ? zbar_symbol_get_loc_y(symbol, i) : zbar_symbol_get_loc_x(symbol, i);
        if (!i || (side < 2 ? v < *edge : v > *edge))
            *edge = v;
    }
    return 0;
}

static long GetBarcodeLeft(Reader *o, int index, int *edge) { return Box(o, index, 0, edge); }
static long GetBarcodeTop(Reader *o, int index, int *edge) { return Box(o, index, 1, edge); }
static long GetBarcodeRight(Reader *o, int index, int *edge) { return Box(o, index, 2, edge); }
static long GetBarcodeBottom(Reader *o, int index, int *edge) { return Box(o, index, 3, edge); }

static long RegMe(Reader *o, const uint16_t *code) { return 0; }

static void *ReaderVtbl[] = {
    QueryInterface, AddRef, Release, NotImpl, NotImpl, NotImpl, NotImpl,
    ReadBarcodes, GetCount, GetBarcodeType, GetBarcodeValue,
    GetBarcodeLeft, GetBarcodeTop, GetBarcodeRight, GetBarcodeBottom, RegMe,
};

long CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out)
{
    if (memcmp(clsid, &CLSID_Reader, sizeof(GUID))) {
        *out = NULL;
        return 0x80040154;
    }
    Reader *o = calloc(1, sizeof(Reader));
    o->vtbl = ReaderVtbl;
    return QueryInterface(o, iid, out);
}
