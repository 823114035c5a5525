/* A plain stand-in for Windows' COM runtime (CoCreateInstance from ole32.dll) and for the
   Singlee control, a card device's control, which these machines lack. It knows the one
   class SingleeClass; CardTrans answers each request with the request itself. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef struct { uint32_t data1; uint16_t data2, data3; uint8_t data4[8]; } GUID;
typedef struct { void **vtbl; int refs; } Control;

static const GUID IID_IUnknown = {0, 0, 0, {0xC0, 0, 0, 0, 0, 0, 0, 0x46}};
static const GUID IID__DSinglee = {0xF9D5C4F5, 0x7F3B, 0x11D2, {0x96, 0xFD, 0x00, 0x40, 0x05, 0x20, 0x98, 0x9E}};
static const GUID CLSID_SingleeClass = {0xF9D5C4F7, 0x7F3B, 0x11D2, {0x96, 0xFD, 0x00, 0x40, 0x05, 0x20, 0x98, 0x9E}};

static int32_t QueryInterface(Control *self, const GUID *iid, void **out) {
    if (memcmp(iid, &IID_IUnknown, sizeof(GUID)) && memcmp(iid, &IID__DSinglee, sizeof(GUID))) {
        *out = NULL;
        return (int32_t)0x80004002; /* E_NOINTERFACE */
    }
    *out = self;
    self->refs++;
    return 0;
}

static uint32_t AddRef(Control *self) {
    return ++self->refs;
}

static uint32_t Release(Control *self) {
    int refs = --self->refs;
    if (refs == 0) {
        free(self);
    }
    return refs;
}

static int32_t NotImplemented(void) {
    return (int32_t)0x80004001; /* E_NOTIMPL */
}

/* A BSTR points at NUL-terminated UTF-16 with its length in bytes in the 4 bytes before it;
   NULL is the empty string. The caller frees the answer. */
static char *CardTrans(Control *self, const char *request) {
    uint32_t bytes = request ? ((const uint32_t *)request)[-1] : 0;
    char *answer = calloc(1, 4 + bytes + 2);
    memcpy(answer, &bytes, 4);
    if (request) {
        memcpy(answer + 4, request, bytes);
    }
    return answer + 4;
}

static void AboutBox(Control *self) {
    printf("Singlee stand-in: no card device here, CardTrans answers each request with itself\n");
    fflush(stdout);
}

static void *vtbl[] = {QueryInterface, AddRef, Release,
    NotImplemented, NotImplemented, NotImplemented, NotImplemented, CardTrans, AboutBox};

int32_t CoCreateInstance(const GUID *clsid, void *outer, uint32_t context, const GUID *iid, void **out) {
    if (memcmp(clsid, &CLSID_SingleeClass, sizeof(GUID))) {
        *out = NULL;
        return (int32_t)0x80040154; /* REGDB_E_CLASSNOTREG */
    }
    Control *control = malloc(sizeof *control);
    control->vtbl = vtbl;
    control->refs = 1;
    int32_t result = QueryInterface(control, iid, out);
    Release(control);
    return result;
}
