/* Stand-in for the capture-card maker's native SDK (MVSDKmd.dll; on Linux .NET loads it as libMVSDKmd.dll.so)
 * together with its hardware: two simulated capture cards (a CameraLink card and a GigE Vision card), one
 * camera behind each. Cards and cameras carry small GenICam-style feature tables; a card acquires frames on
 * its own thread, made from its Width, Height, PixelFormat and AcquisitionFrameRate features and a frame
 * counter. Exports the IMV_FG_* calls that IMVFGApi.cs declares (the image-processing ones are in image.c)
 * and mvsdk_handle_valid; struct layouts follow IMVFGDefine.cs on 64-bit. */
#include <errno.h>
#include <pthread.h>
#include <stdbool.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>
#include "mvsdkmd.h"

#define IMV_FG_OK 0
#define IMV_FG_ERROR -101
#define IMV_FG_INVALID_HANDLE -102
#define IMV_FG_INVALID_PARAM -103
#define IMV_FG_INVALID_FRAME_HANDLE -104
#define IMV_FG_INVALID_RESOURCE -106
#define IMV_FG_NO_MEMORY -108
#define IMV_FG_INSUFFICIENT_MEMORY -109
#define IMV_FG_ERROR_PROPERTY_TYPE -110
#define IMV_FG_INVALID_ACCESS -111
#define IMV_FG_INVALID_RANGE -112
#define IMV_FG_NOT_SUPPORT -113
#define IMV_FG_NO_DATA -114
#define IMV_FG_PARAM_OVERFLOW -115
#define IMV_FG_NOT_AVAILABLE -116
#define IMV_FG_NOT_GRABBING -117
#define STRLEN 256
#define MAXERR 128

/* ---- structs of IMVFGDefine.cs ---- */
typedef struct { int nInterfaceMode; unsigned nPCIEInfo; unsigned nReserved[64]; } IMV_CL_INTERFACE_INFO;
typedef struct {
    int nInterfaceType; unsigned nInterfaceReserved[8];
    char interfaceKey[STRLEN], interfaceName[STRLEN], serialNumber[STRLEN], vendorName[STRLEN],
         modelName[STRLEN], manufactureInfo[STRLEN], deviceVersion[STRLEN];
    unsigned char interfaceReserved[1280];
    union { unsigned nReserved[128]; IMV_CL_INTERFACE_INFO CLInterfaceInfo; } InterfaceInfo;
} IMV_FG_INTERFACE_INFO;
typedef struct { unsigned nInterfaceNum; IMV_FG_INTERFACE_INFO *pInterfaceInfoList; } IMV_FG_INTERFACE_INFO_LIST;
typedef struct {
    int nDeviceType; unsigned nReserved[8];
    char cameraKey[STRLEN], cameraName[STRLEN], serialNumber[STRLEN], vendorName[STRLEN],
         modelName[STRLEN], manufactureInfo[STRLEN], deviceVersion[STRLEN];
    unsigned char cameraReserved[1280];
    IMV_FG_INTERFACE_INFO FGInterfaceInfo;
} IMV_FG_DEVICE_INFO;
typedef struct { unsigned nDevNum; IMV_FG_DEVICE_INFO *pDeviceInfoList; } IMV_FG_DEVICE_INFO_LIST;
typedef struct { int eventMsg; unsigned nReserve[10]; } IMV_FG_SConnectArg;
typedef struct {
    unsigned short eventId, channelId; uint64_t blockId, timeStamp;
    void *pEventData; unsigned nEventDataSize; unsigned nReserve[8];
} IMV_FG_SMsgEventArg;
typedef struct {
    uint64_t blockId; unsigned status, width, height, size; int pixelFormat; uint64_t timeStamp;
    unsigned chunkCount, paddingX, paddingY, recvFrameTime; unsigned nReserved[19];
} IMV_FG_FrameInfo;
typedef struct { void *frameHandle; unsigned char *pData; IMV_FG_FrameInfo frameInfo; unsigned nReserved[10]; } IMV_FG_Frame;
typedef struct { char str[STRLEN]; } IMV_FG_String;
typedef struct { unsigned nParamCnt; IMV_FG_String paramNameList[MAXERR]; } IMV_FG_ErrorList;
typedef struct { uint64_t value; char name[STRLEN]; } IMV_FG_EnumEntryInfo;
typedef struct { unsigned nEnumEntryBufferSize; IMV_FG_EnumEntryInfo *pEnumEntryInfo; } IMV_FG_EnumEntryList;
typedef struct { /* CameraLink and U3V share this layout */
    unsigned imageError, lostPacketBlock, nReserved0[10], imageReceived; double fps, bandwidth; unsigned nReserved[8];
} IMV_FG_CLStreamStatsInfo;
typedef struct {
    unsigned nReserved0[10], imageError, lostPacketBlock, nReserved1[4], nReserved2[5], imageReceived;
    double fps, bandwidth; unsigned nReserved[4];
} IMV_FG_GigEStreamStatsInfo;
typedef struct {
    int nDeviceType;
    union { IMV_FG_CLStreamStatsInfo cl, u3v; IMV_FG_GigEStreamStatsInfo gige; } info;
} IMV_FG_StreamStatisticsInfo;
typedef void (*ConnectCB)(IMV_FG_SConnectArg *, void *);
typedef void (*MsgCB)(IMV_FG_SMsgEventArg *, void *);
typedef void (*FrameCB)(IMV_FG_Frame *, void *);

enum { MODE_INDEX, MODE_KEY, MODE_USERID, MODE_IP };
enum { GRAB_SEQUENTIAL, GRAB_LATEST, GRAB_UPCOMING };
enum { IF_GIGE = 1, IF_CL = 4 };
enum { DEV_GIGE = 0, DEV_CL = 2 };
enum { EV_FRAME_START = 0x9003, EV_FRAME_END = 0x9007 };
enum { F_INT = 0x10000000, F_FLOAT = 0x20000000, F_ENUM = 0x30000000, F_BOOL = 0x40000000,
       F_STRING = 0x50000000, F_CMD = 0x60000000 };
/* access bits; A_STREAM: saved by SaveDeviceCfg; A_LOCK: not writeable while the card grabs */
enum { A_R = 1, A_W = 2, A_RW = 3, A_STREAM = 4, A_LOCK = 8 };

/* ---- the simulated hardware ---- */
typedef struct { uint64_t value; const char *name; } entry;
typedef struct {
    const char *name; int type, acc;
    int64_t i, min, max, inc; double d, dmin, dmax; char s[STRLEN]; const entry *en; int nen;
} feat;

static const entry pixfmts[] = { {0x01080001, "Mono8"}, {0x01080008, "BayerGR8"}, {0x01080009, "BayerRG8"},
                                 {0x0108000A, "BayerGB8"}, {0x0108000B, "BayerBG8"} };
static const entry onoff[] = { {0, "Off"}, {1, "On"} };
static const feat card_tpl[] = {
    {"Width", F_INT, A_RW | A_STREAM | A_LOCK, .i = 640, .min = 64, .max = 2048, .inc = 8},
    {"Height", F_INT, A_RW | A_STREAM | A_LOCK, .i = 480, .min = 32, .max = 2048, .inc = 2},
    {"PixelFormat", F_ENUM, A_RW | A_STREAM | A_LOCK, .en = pixfmts, .nen = 5},
    {"AcquisitionFrameRate", F_FLOAT, A_RW | A_STREAM, .d = 30, .dmin = 1, .dmax = 1000},
    {"DeviceUserID", F_STRING, A_RW | A_STREAM},
    {"DeviceVendorName", F_STRING, A_R},
    {"DeviceModelName", F_STRING, A_R},
    {"UserSetLoad", F_CMD, A_W | A_LOCK},
};
static const feat cam_tpl[] = {
    {"ExposureTime", F_FLOAT, A_RW | A_STREAM, .d = 10000, .dmin = 10, .dmax = 1000000},
    {"Gain", F_FLOAT, A_RW | A_STREAM, .d = 1, .dmin = 1, .dmax = 16},
    {"BlackLevel", F_INT, A_RW | A_STREAM, .i = 64, .min = 0, .max = 255, .inc = 1},
    {"ReverseX", F_BOOL, A_RW | A_STREAM},
    {"TriggerMode", F_ENUM, A_RW | A_STREAM, .en = onoff, .nen = 2},
    {"DeviceUserID", F_STRING, A_RW | A_STREAM},
    {"DeviceVendorName", F_STRING, A_R},
    {"DeviceModelName", F_STRING, A_R},
    {"LUTEnable", F_BOOL, 0},                 /* present but not available on this model */
    {"UserSetLoad", F_CMD, A_W},
};
#define NCARD 2
#define NFEAT 10
typedef struct { int itype, dtype; const char *key, *name, *serial, *model, *user; int pixfmt; } desc;
static const desc card_desc[NCARD] = {
    {IF_CL, DEV_CL, "CL-FG-0001", "CameraLink frame grabber", "FG24000101", "SIM-CL-FG2", "card0", 0x01080001},
    {IF_GIGE, DEV_GIGE, "GEV-FG-0002", "GigE Vision frame grabber", "FG24000202", "SIM-GEV-FG4", "card1", 0x01080009}};
static const desc cam_desc[NCARD] = {
    {IF_CL, DEV_CL, "CL-CAM-0001", "CameraLink area camera", "CM24000101", "SIM-CL-CAM", "cam0", 0},
    {IF_GIGE, DEV_GIGE, "GEV-CAM-0002", "GigE Vision area camera", "CM24000202", "SIM-GEV-CAM", "cam1", 0}};
static const char VENDOR[] = "MVSDKmd stand-in", VERSION[] = "MVSDKmd stand-in 1.0.0";

enum { S_FREE, S_QUEUED, S_HELD };
typedef struct { IMV_FG_Frame f; int state; uintptr_t hid; } slot;
typedef struct dev {
    int card, idx, opens; feat f[NFEAT]; int nf;
    ConnectCB conn; void *conn_user; MsgCB msg; void *msg_user; FrameCB fcb; void *fcb_user;
    /* acquisition, cards only */
    pthread_t th; pthread_cond_t cv; int grabbing, stop, strategy; uint64_t maxn, made;
    unsigned nbuf, nslot; slot *slots;
    uint64_t received, lost, errors, last_ts, interval; unsigned fsize;
} dev;
typedef struct clone { struct clone *next; IMV_FG_Frame f; unsigned char data[]; } clone;

static dev cards[NCARD], cams[NCARD];
#define NSESS 64
static struct { uintptr_t id; dev *d; } sess[NSESS];
static uintptr_t g_serial = 0x1000, g_fser;
static clone *clones;
static IMV_FG_INTERFACE_INFO if_list[NCARD];
static IMV_FG_DEVICE_INFO dev_list[NCARD];
static pthread_mutex_t mx = PTHREAD_MUTEX_INITIALIZER;
static pthread_once_t once = PTHREAD_ONCE_INIT;
#define CP(dst, src) snprintf(dst, sizeof dst, "%s", src)

static feat *ffind(dev *d, const char *name) {
    for (int i = 0; name && i < d->nf; i++) if (!strcmp(d->f[i].name, name)) return &d->f[i];
    return NULL;
}

static void load_defaults(dev *d) {
    const desc *k = d->card ? &card_desc[d->idx] : &cam_desc[d->idx];
    d->nf = d->card ? sizeof card_tpl / sizeof *card_tpl : sizeof cam_tpl / sizeof *cam_tpl;
    memcpy(d->f, d->card ? card_tpl : cam_tpl, d->nf * sizeof(feat));
    CP(ffind(d, "DeviceUserID")->s, k->user);
    CP(ffind(d, "DeviceVendorName")->s, VENDOR);
    CP(ffind(d, "DeviceModelName")->s, k->model);
    if (d->card) ffind(d, "PixelFormat")->i = k->pixfmt;
}

static void init(void) {
    pthread_condattr_t ca;
    pthread_condattr_init(&ca);
    pthread_condattr_setclock(&ca, CLOCK_MONOTONIC);
    for (int i = 0; i < NCARD; i++) {
        cards[i].card = 1; cards[i].idx = cams[i].idx = i; cards[i].nbuf = 8;
        load_defaults(&cards[i]); load_defaults(&cams[i]);
        pthread_cond_init(&cards[i].cv, &ca);
    }
}
#define LOCK (pthread_once(&once, init), pthread_mutex_lock(&mx))
#define UNLOCK pthread_mutex_unlock(&mx)

static dev *find(void *h) {
    for (int i = 0; h && i < NSESS; i++) if (sess[i].d && sess[i].id == (uintptr_t)h) return sess[i].d;
    return NULL;
}
static dev *card_of(void *h) { dev *d = find(h); return d && d->card ? d : NULL; }

static uint64_t now_ns(void) {
    struct timespec t; clock_gettime(CLOCK_MONOTONIC, &t);
    return (uint64_t)t.tv_sec * 1000000000ull + t.tv_nsec;
}
static struct timespec at_ns(uint64_t ns) {
    struct timespec t = { (time_t)(ns / 1000000000ull), (long)(ns % 1000000000ull) };
    return t;
}

int mvsdk_handle_valid(void *handle) { LOCK; int r = find(handle) != NULL; UNLOCK; return r; }

const char *IMV_FG_GetVersion(void) { return VERSION; }

/* ---- cards and cameras ---- */
static int type_match(unsigned want, int itype) { return want == 0 || (want & (unsigned)itype); }

static void fill_if(IMV_FG_INTERFACE_INFO *ii, int c) {
    const desc *k = &card_desc[c];
    memset(ii, 0, sizeof *ii);
    ii->nInterfaceType = k->itype;
    CP(ii->interfaceKey, k->key); CP(ii->interfaceName, k->name); CP(ii->serialNumber, k->serial);
    CP(ii->vendorName, VENDOR); CP(ii->modelName, k->model);
    CP(ii->manufactureInfo, "simulated frame grabber"); CP(ii->deviceVersion, VERSION);
    if (k->itype == IF_CL) ii->InterfaceInfo.CLInterfaceInfo.nPCIEInfo = 0x0304; /* full mode, PCIe gen3 x4 */
}

int IMV_FG_EnumInterface(unsigned type, IMV_FG_INTERFACE_INFO_LIST *list) {
    if (!list || type == 0xffffffffu) return IMV_FG_INVALID_PARAM;
    LOCK;
    list->nInterfaceNum = 0;
    for (int c = 0; c < NCARD; c++)
        if (type_match(type, card_desc[c].itype)) fill_if(&if_list[list->nInterfaceNum++], c);
    list->pInterfaceInfoList = if_list;
    UNLOCK;
    return IMV_FG_OK;
}

/* the cameras that can be reached: those behind an open card of the type asked */
static int reachable(unsigned type, dev **out) {
    int n = 0;
    for (int c = 0; c < NCARD; c++)
        if (cards[c].opens && type_match(type, card_desc[c].itype)) out[n++] = &cams[c];
    return n;
}

int IMV_FG_EnumDevices(unsigned type, IMV_FG_DEVICE_INFO_LIST *list) {
    if (!list || type == 0xffffffffu) return IMV_FG_INVALID_PARAM;
    dev *cs[NCARD];
    LOCK;
    int n = reachable(type, cs);
    for (int i = 0; i < n; i++) {
        IMV_FG_DEVICE_INFO *di = &dev_list[i];
        const desc *k = &cam_desc[cs[i]->idx];
        memset(di, 0, sizeof *di);
        di->nDeviceType = k->dtype;
        CP(di->cameraKey, k->key); CP(di->cameraName, k->name); CP(di->serialNumber, k->serial);
        CP(di->vendorName, VENDOR); CP(di->modelName, k->model);
        CP(di->manufactureInfo, "simulated camera"); CP(di->deviceVersion, VERSION);
        fill_if(&di->FGInterfaceInfo, cs[i]->idx);
    }
    list->nDevNum = n;
    list->pDeviceInfoList = dev_list;
    UNLOCK;
    return IMV_FG_OK;
}

static void notify_conn(ConnectCB cb, void *user, int online) {
    IMV_FG_SConnectArg a = { online };
    if (cb) cb(&a, user);
}

/* picks among n candidates by mode; called locked */
static int open_among(dev **cand, int n, int mode, const void *id, void **handle) {
    dev *d = NULL;
    if (!id || !handle) return IMV_FG_INVALID_PARAM;
    if (mode == MODE_IP) return IMV_FG_NOT_SUPPORT;
    for (int i = 0; i < n && !d; i++) {
        const desc *k = cand[i]->card ? &card_desc[cand[i]->idx] : &cam_desc[cand[i]->idx];
        if ((mode == MODE_INDEX && *(const int *)id == i) || (mode == MODE_KEY && !strcmp(id, k->key)) ||
            (mode == MODE_USERID && !strcmp(id, ffind(cand[i], "DeviceUserID")->s)))
            d = cand[i];
    }
    if (!d) return IMV_FG_INVALID_PARAM;
    for (int i = 0; i < NSESS; i++)
        if (!sess[i].d) {
            sess[i].d = d; sess[i].id = ++g_serial; d->opens++;
            *handle = (void *)sess[i].id;
            return IMV_FG_OK;
        }
    return IMV_FG_INVALID_RESOURCE;
}

int IMV_FG_OpenInterfaceEx(int mode, void *id, void **handle) {
    dev *cand[NCARD] = { &cards[0], &cards[1] };
    ConnectCB cb = NULL; void *user = NULL;
    LOCK;
    int r = open_among(cand, NCARD, mode, id, handle);
    dev *cam = r ? NULL : &cams[find(*handle)->idx];
    if (cam && cards[cam->idx].opens == 1 && cam->opens) cb = cam->conn, user = cam->conn_user;
    UNLOCK;
    notify_conn(cb, user, 1);
    return r;
}

int IMV_FG_OpenInterface(unsigned index, void **handle) {
    int i = (int)index;
    return IMV_FG_OpenInterfaceEx(MODE_INDEX, &i, handle);
}

static int close_session(void *h) {
    for (int i = 0; h && i < NSESS; i++)
        if (sess[i].d && sess[i].id == (uintptr_t)h) { sess[i].d->opens--; sess[i].d = NULL; return 1; }
    return 0;
}

bool IMV_FG_IsOpenInterface(void *h) { LOCK; bool r = card_of(h) != NULL; UNLOCK; return r; }

/* ends the card's acquisition thread; called locked, unlocks while joining */
static void stop_grab(dev *d) {
    d->stop = 1;
    pthread_cond_broadcast(&d->cv);
    pthread_t t = d->th;
    UNLOCK;
    pthread_join(t, NULL);
    pthread_mutex_lock(&mx);
    d->grabbing = d->stop = 0;
    pthread_cond_broadcast(&d->cv);
}

static void free_slots(dev *d) {
    for (unsigned i = 0; i < d->nslot; i++) free(d->slots[i].f.pData);
    free(d->slots);
    d->slots = NULL; d->nslot = 0;
}

int IMV_FG_CloseInterface(void *h) {
    ConnectCB cb = NULL; void *user = NULL;
    LOCK;
    dev *d = card_of(h);
    if (!d) { UNLOCK; return IMV_FG_INVALID_HANDLE; }
    close_session(h);
    if (!d->opens) {
        if (d->grabbing) stop_grab(d);
        free_slots(d);
        d->fcb = NULL; d->msg = NULL;
        if (cams[d->idx].opens) cb = cams[d->idx].conn, user = cams[d->idx].conn_user;
    }
    UNLOCK;
    notify_conn(cb, user, 0);
    return IMV_FG_OK;
}

static int open_device(int mode, void *id, void **handle) {
    dev *cand[NCARD];
    LOCK;
    int r = open_among(cand, reachable(0, cand), mode, id, handle);
    UNLOCK;
    return r;
}
int IMV_FG_OpenDevice(int mode, void *id, void **handle) { return open_device(mode, id, handle); }
int IMV_FG_OpenDeviceEx(int mode, void *id, void **handle) { return open_device(mode, id, handle); }

bool IMV_FG_IsDeviceOpen(void *h) { LOCK; dev *d = find(h); bool r = d && !d->card; UNLOCK; return r; }

int IMV_FG_CloseDevice(void *h) {
    LOCK;
    dev *d = find(h);
    int r = d && !d->card ? IMV_FG_OK : IMV_FG_INVALID_HANDLE;
    if (!r) { close_session(h); if (!d->opens) d->conn = NULL; }
    UNLOCK;
    return r;
}

int IMV_FG_SubscribeConnectArg(void *h, ConnectCB proc, void *user) {
    LOCK;
    dev *d = find(h);
    if (d) d->conn = proc, d->conn_user = user;
    UNLOCK;
    return d ? IMV_FG_OK : IMV_FG_INVALID_HANDLE;
}

int IMV_FG_SubscribeMsgChannelArg(void *h, MsgCB proc, void *user) {
    LOCK;
    dev *d = find(h);
    if (d) d->msg = proc, d->msg_user = user;
    UNLOCK;
    return d ? IMV_FG_OK : IMV_FG_INVALID_HANDLE;
}

/* ---- features ---- */
static int locked_now(dev *d, feat *f) { return (f->acc & A_LOCK) && d->grabbing; }

/* type 0: any type; want A_R or A_W */
static int fcheck(dev *d, const char *name, int type, int want, feat **out) {
    feat *f = ffind(d, name);
    if (!f) return IMV_FG_INVALID_PARAM;
    if (type && f->type != type) return IMV_FG_ERROR_PROPERTY_TYPE;
    if (!f->acc) return IMV_FG_NOT_AVAILABLE;
    if (!(f->acc & want) || (want == A_W && locked_now(d, f))) return IMV_FG_INVALID_ACCESS;
    *out = f;
    return IMV_FG_OK;
}
/* called locked */
static int fget(void *h, const char *name, int type, int want, void *out, feat **f) {
    dev *d = find(h);
    if (!d) return IMV_FG_INVALID_HANDLE;
    if (!out) return IMV_FG_INVALID_PARAM;
    return fcheck(d, name, type, want, f);
}

static bool query(void *h, const char *name, int what) {
    LOCK;
    dev *d = find(h);
    feat *f = d ? ffind(d, name) : NULL;
    bool r = f && (what == 0 ? 1 : what == 1 ? f->acc != 0 : what == 2 ? (f->acc & A_R) != 0 :
                   what == 3 ? (f->acc & A_W) && !locked_now(d, f) : (f->acc & A_STREAM) != 0);
    UNLOCK;
    return r;
}
bool IMV_FG_FeatureIsValid(void *h, const char *n) { return query(h, n, 0); }
bool IMV_FG_FeatureIsAvailable(void *h, const char *n) { return query(h, n, 1); }
bool IMV_FG_FeatureIsReadable(void *h, const char *n) { return query(h, n, 2); }
bool IMV_FG_FeatureIsWriteable(void *h, const char *n) { return query(h, n, 3); }
bool IMV_FG_FeatureIsStreamable(void *h, const char *n) { return query(h, n, 4); }

bool IMV_FG_GetFeatureType(void *h, const char *name, int *type) {
    LOCK;
    dev *d = find(h);
    feat *f = d ? ffind(d, name) : NULL;
    if (f && type) *type = f->type;
    UNLOCK;
    return f && type;
}

static int set_i(feat *f, int64_t v) {
    if (v < f->min || v > f->max || (v - f->min) % f->inc) return IMV_FG_INVALID_RANGE;
    f->i = v;
    return IMV_FG_OK;
}
static int set_d(feat *f, double v) {
    if (!(v >= f->dmin && v <= f->dmax)) return IMV_FG_INVALID_RANGE;
    f->d = v;
    return IMV_FG_OK;
}
static int set_e(feat *f, uint64_t v, const char *sym) {
    for (int i = 0; i < f->nen; i++)
        if (sym ? !strcmp(sym, f->en[i].name) : v == f->en[i].value) { f->i = (int64_t)f->en[i].value; return IMV_FG_OK; }
    return IMV_FG_INVALID_RANGE;
}
static int set_s(feat *f, const char *v) {
    if (strlen(v) >= STRLEN) return IMV_FG_PARAM_OVERFLOW;
    strcpy(f->s, v);
    return IMV_FG_OK;
}
static const char *symbol(feat *f) {
    for (int i = 0; i < f->nen; i++) if (f->en[i].value == (uint64_t)f->i) return f->en[i].name;
    return "";
}

static int get_int(void *h, const char *n, int64_t *v, int what) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_INT, A_R, v, &f);
    if (!r) *v = what == 0 ? f->i : what == 1 ? f->min : what == 2 ? f->max : f->inc;
    UNLOCK;
    return r;
}
int IMV_FG_GetIntFeatureValue(void *h, const char *n, int64_t *v) { return get_int(h, n, v, 0); }
int IMV_FG_GetIntFeatureMin(void *h, const char *n, int64_t *v) { return get_int(h, n, v, 1); }
int IMV_FG_GetIntFeatureMax(void *h, const char *n, int64_t *v) { return get_int(h, n, v, 2); }
int IMV_FG_GetIntFeatureInc(void *h, const char *n, int64_t *v) { return get_int(h, n, v, 3); }
int IMV_FG_SetIntFeatureValue(void *h, const char *n, int64_t v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_INT, A_W, &v, &f);
    if (!r) r = set_i(f, v);
    UNLOCK;
    return r;
}

static int get_double(void *h, const char *n, double *v, int what) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_FLOAT, A_R, v, &f);
    if (!r) *v = what == 0 ? f->d : what == 1 ? f->dmin : f->dmax;
    UNLOCK;
    return r;
}
int IMV_FG_GetDoubleFeatureValue(void *h, const char *n, double *v) { return get_double(h, n, v, 0); }
int IMV_FG_GetDoubleFeatureMin(void *h, const char *n, double *v) { return get_double(h, n, v, 1); }
int IMV_FG_GetDoubleFeatureMax(void *h, const char *n, double *v) { return get_double(h, n, v, 2); }
int IMV_FG_SetDoubleFeatureValue(void *h, const char *n, double v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_FLOAT, A_W, &v, &f);
    if (!r) r = set_d(f, v);
    UNLOCK;
    return r;
}

/* .NET marshals bool by ref and by value as a 4-byte BOOL */
int IMV_FG_GetBoolFeatureValue(void *h, const char *n, int *v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_BOOL, A_R, v, &f);
    if (!r) *v = f->i != 0;
    UNLOCK;
    return r;
}
int IMV_FG_SetBoolFeatureValue(void *h, const char *n, int v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_BOOL, A_W, &v, &f);
    if (!r) f->i = v != 0;
    UNLOCK;
    return r;
}

int IMV_FG_GetEnumFeatureValue(void *h, const char *n, uint64_t *v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_ENUM, A_R, v, &f);
    if (!r) *v = (uint64_t)f->i;
    UNLOCK;
    return r;
}
int IMV_FG_SetEnumFeatureValue(void *h, const char *n, uint64_t v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_ENUM, A_W, &v, &f);
    if (!r) r = set_e(f, v, NULL);
    UNLOCK;
    return r;
}
int IMV_FG_GetEnumFeatureSymbol(void *h, const char *n, IMV_FG_String *v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_ENUM, A_R, v, &f);
    if (!r) CP(v->str, symbol(f));
    UNLOCK;
    return r;
}
int IMV_FG_SetEnumFeatureSymbol(void *h, const char *n, const char *v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_ENUM, A_W, (void *)v, &f);
    if (!r) r = set_e(f, 0, v);
    UNLOCK;
    return r;
}
int IMV_FG_GetEnumFeatureEntryNum(void *h, const char *n, unsigned *v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_ENUM, A_R, v, &f);
    if (!r) *v = (unsigned)f->nen;
    UNLOCK;
    return r;
}
/* fills the caller's buffer; nEnumEntryBufferSize is its size in bytes and becomes the bytes written */
int IMV_FG_GetEnumFeatureEntrys(void *h, const char *n, IMV_FG_EnumEntryList *l) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_ENUM, A_R, l, &f);
    if (!r && !l->pEnumEntryInfo) r = IMV_FG_INVALID_PARAM;
    else if (!r && l->nEnumEntryBufferSize < f->nen * sizeof(IMV_FG_EnumEntryInfo)) r = IMV_FG_INSUFFICIENT_MEMORY;
    for (int i = 0; !r && i < f->nen; i++) {
        l->pEnumEntryInfo[i].value = f->en[i].value;
        CP(l->pEnumEntryInfo[i].name, f->en[i].name);
    }
    if (!r) l->nEnumEntryBufferSize = f->nen * sizeof(IMV_FG_EnumEntryInfo);
    UNLOCK;
    return r;
}

int IMV_FG_GetStringFeatureValue(void *h, const char *n, IMV_FG_String *v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_STRING, A_R, v, &f);
    if (!r) CP(v->str, f->s);
    UNLOCK;
    return r;
}
int IMV_FG_SetStringFeatureValue(void *h, const char *n, const char *v) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_STRING, A_W, (void *)v, &f);
    if (!r) r = set_s(f, v);
    UNLOCK;
    return r;
}

/* the one command, UserSetLoad, restores the factory values of the handle's feature table */
int IMV_FG_ExecuteCommandFeature(void *h, const char *n) {
    feat *f;
    LOCK;
    int r = fget(h, n, F_CMD, A_W, &f, &f);
    if (!r) load_defaults(find(h));
    UNLOCK;
    return r;
}

/* ---- GenICam XML and configuration files ---- */
static void fmt_value(feat *f, char *b, size_t n) {
    switch (f->type) {
    case F_INT: snprintf(b, n, "%lld", (long long)f->i); break;
    case F_FLOAT: snprintf(b, n, "%.15g", f->d); break;
    case F_ENUM: snprintf(b, n, "%s", symbol(f)); break;
    case F_BOOL: snprintf(b, n, "%s", f->i ? "true" : "false"); break;
    case F_STRING: snprintf(b, n, "%s", f->s); break;
    default: *b = 0;
    }
}

static void xml_esc(FILE *o, const char *s) {
    for (; *s; s++)
        switch (*s) {
        case '<': fputs("&lt;", o); break;
        case '>': fputs("&gt;", o); break;
        case '&': fputs("&amp;", o); break;
        case '"': fputs("&quot;", o); break;
        default: fputc(*s, o);
        }
}

int IMV_FG_DownLoadGenICamXML(void *h, const char *path) {
    static const char *tags[] = { "", "Integer", "Float", "Enumeration", "Boolean", "String", "Command" };
    FILE *o = NULL;
    LOCK;
    dev *d = find(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : !path || !(o = fopen(path, "w")) ? IMV_FG_INVALID_PARAM : IMV_FG_OK;
    if (!r) {
        char v[STRLEN];
        fprintf(o, "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<RegisterDescription ModelName=\"%s\" VendorName=\"%s\""
                " StandardNameSpace=\"None\" SchemaMajorVersion=\"1\" SchemaMinorVersion=\"1\" SchemaSubMinorVersion=\"0\">\n"
                "  <Category Name=\"Root\">\n", ffind(d, "DeviceModelName")->s, VENDOR);
        for (int i = 0; i < d->nf; i++) fprintf(o, "    <pFeature>%s</pFeature>\n", d->f[i].name);
        fputs("  </Category>\n", o);
        for (int i = 0; i < d->nf; i++) {
            feat *f = &d->f[i];
            const char *tag = tags[f->type >> 28];
            fprintf(o, "  <%s Name=\"%s\">\n    <ImposedAccessMode>%s</ImposedAccessMode>\n", tag, f->name,
                    !f->acc ? "NA" : (f->acc & A_RW) == A_RW ? "RW" : f->acc & A_R ? "RO" : "WO");
            if (f->acc & A_STREAM) fputs("    <Streamable>Yes</Streamable>\n", o);
            for (int e = 0; e < f->nen; e++)
                fprintf(o, "    <EnumEntry Name=\"%s\"><Value>%llu</Value></EnumEntry>\n", f->en[e].name,
                        (unsigned long long)f->en[e].value);
            if (f->type == F_ENUM) snprintf(v, sizeof v, "%llu", (unsigned long long)f->i);
            else fmt_value(f, v, sizeof v);
            if (f->acc && f->type != F_CMD) { fputs("    <Value>", o); xml_esc(o, v); fputs("</Value>\n", o); }
            if (f->type == F_INT)
                fprintf(o, "    <Min>%lld</Min>\n    <Max>%lld</Max>\n    <Inc>%lld</Inc>\n", (long long)f->min,
                        (long long)f->max, (long long)f->inc);
            if (f->type == F_FLOAT) fprintf(o, "    <Min>%.15g</Min>\n    <Max>%.15g</Max>\n", f->dmin, f->dmax);
            fprintf(o, "  </%s>\n", tag);
        }
        fputs("</RegisterDescription>\n", o);
        fclose(o);
    }
    UNLOCK;
    return r;
}

/* one "Name=value" line per streamable feature */
int IMV_FG_SaveDeviceCfg(void *h, const char *path) {
    FILE *o = NULL;
    LOCK;
    dev *d = find(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : !path || !(o = fopen(path, "w")) ? IMV_FG_INVALID_PARAM : IMV_FG_OK;
    if (!r) {
        char v[STRLEN];
        fprintf(o, "# %s configuration, written by %s\n", ffind(d, "DeviceModelName")->s, VERSION);
        for (int i = 0; i < d->nf; i++)
            if (d->f[i].acc & A_STREAM) { fmt_value(&d->f[i], v, sizeof v); fprintf(o, "%s=%s\n", d->f[i].name, v); }
        fclose(o);
    }
    UNLOCK;
    return r;
}

static int parse_set(dev *d, const char *name, const char *v) {
    feat *f;
    char *end;
    int r = fcheck(d, name, 0, A_W, &f);
    if (r) return r;
    switch (f->type) {
    case F_INT: { long long x = strtoll(v, &end, 10); return *v && !*end ? set_i(f, x) : IMV_FG_INVALID_PARAM; }
    case F_FLOAT: { double x = strtod(v, &end); return *v && !*end ? set_d(f, x) : IMV_FG_INVALID_PARAM; }
    case F_ENUM: return set_e(f, 0, v);
    case F_BOOL:
        if (!strcmp(v, "true") || !strcmp(v, "false")) { f->i = v[0] == 't'; return IMV_FG_OK; }
        return IMV_FG_INVALID_PARAM;
    case F_STRING: return set_s(f, v);
    }
    return IMV_FG_ERROR_PROPERTY_TYPE;
}

/* applies a SaveDeviceCfg file; each line that fails is named in the error list and the call answers IMV_FG_ERROR */
int IMV_FG_LoadDeviceCfg(void *h, const char *path, IMV_FG_ErrorList *errs) {
    FILE *in = NULL;
    LOCK;
    dev *d = find(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : !errs || !path || !(in = fopen(path, "r")) ? IMV_FG_INVALID_PARAM : IMV_FG_OK;
    if (!r) {
        char line[1024];
        errs->nParamCnt = 0;
        while (fgets(line, sizeof line, in)) {
            line[strcspn(line, "\r\n")] = 0;
            if (!line[0] || line[0] == '#') continue;
            char *eq = strchr(line, '=');
            if (eq) *eq = 0;
            if ((!eq || parse_set(d, line, eq + 1)) && errs->nParamCnt < MAXERR)
                snprintf(errs->paramNameList[errs->nParamCnt++].str, STRLEN, "%.255s", line);
        }
        fclose(in);
        if (errs->nParamCnt) r = IMV_FG_ERROR;
    }
    UNLOCK;
    return r;
}

/* ---- acquisition ---- */
static int feat_i(dev *d, const char *n) { return (int)ffind(d, n)->i; }

/* calls the card's message channel with one event; called locked, unlocks around the call */
static void emit(dev *d, int ev, uint64_t bid, uint64_t ts) {
    MsgCB cb = d->msg;
    IMV_FG_SMsgEventArg a = { (unsigned short)ev, 0, bid, ts };
    if (!cb) return;
    void *user = d->msg_user;
    UNLOCK;
    cb(&a, user);
    pthread_mutex_lock(&mx);
}

static slot *oldest_queued(dev *d) {
    slot *best = NULL;
    for (unsigned i = 0; i < d->nslot; i++)
        if (d->slots[i].state == S_QUEUED && (!best || d->slots[i].f.frameInfo.blockId < best->f.frameInfo.blockId))
            best = &d->slots[i];
    return best;
}
static void discard_queued(dev *d) {
    for (unsigned i = 0; i < d->nslot; i++) if (d->slots[i].state == S_QUEUED) d->slots[i].state = S_FREE;
}
static slot *free_slot(dev *d) {
    if (d->strategy != GRAB_SEQUENTIAL) discard_queued(d); /* older frames are outdated */
    for (unsigned i = 0; i < d->nslot; i++) if (d->slots[i].state == S_FREE) return &d->slots[i];
    return NULL;
}
static void hand_out(slot *s) {
    s->state = S_HELD;
    s->hid = ++g_fser;
    s->f.frameHandle = (void *)s->hid;
}

/* the camera's image as the card receives it: a ramp that moves with the frame counter */
static void make_frame(dev *d, slot *s, uint64_t bid, uint64_t ts) {
    unsigned w = feat_i(d, "Width"), h = feat_i(d, "Height");
    IMV_FG_FrameInfo *fi = &s->f.frameInfo;
    for (unsigned y = 0; y < h; y++)
        for (unsigned x = 0; x < w; x++) s->f.pData[y * w + x] = (unsigned char)(x + 2 * y + 4 * bid);
    memset(fi, 0, sizeof *fi);
    fi->blockId = bid; fi->width = w; fi->height = h; fi->size = w * h;
    fi->pixelFormat = feat_i(d, "PixelFormat"); fi->timeStamp = ts;
    fi->recvFrameTime = (unsigned)((now_ns() - ts) / 1000); /* microseconds */
}

static void *acquire(void *arg) {
    dev *d = arg;
    uint64_t next = now_ns();
    pthread_mutex_lock(&mx);
    while (!d->stop && (!d->maxn || d->made < d->maxn)) {
        next += (uint64_t)(1e9 / ffind(d, "AcquisitionFrameRate")->d);
        struct timespec t = at_ns(next);
        while (!d->stop && pthread_cond_timedwait(&d->cv, &mx, &t) != ETIMEDOUT) {}
        if (d->stop) break;
        uint64_t bid = ++d->made, ts = now_ns();
        emit(d, EV_FRAME_START, bid, ts);
        slot *s = free_slot(d);
        if (!s) d->lost++;
        else {
            make_frame(d, s, bid, ts);
            d->received++;
            d->interval = d->last_ts ? ts - d->last_ts : 0;
            d->last_ts = ts; d->fsize = s->f.frameInfo.size;
            if (d->fcb) {
                FrameCB cb = d->fcb; void *user = d->fcb_user;
                hand_out(s);
                IMV_FG_Frame f = s->f;
                uintptr_t hid = s->hid;
                UNLOCK;
                cb(&f, user);
                pthread_mutex_lock(&mx);
                if (s->state == S_HELD && s->hid == hid) s->state = S_FREE;
            } else {
                s->state = S_QUEUED;
                pthread_cond_broadcast(&d->cv);
            }
        }
        emit(d, EV_FRAME_END, bid, now_ns());
    }
    UNLOCK;
    return NULL;
}

int IMV_FG_SetBufferCount(void *h, unsigned n) {
    LOCK;
    dev *d = card_of(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : n == 0 || n > 256 ? IMV_FG_INVALID_RANGE : d->grabbing ? IMV_FG_INVALID_ACCESS : IMV_FG_OK;
    if (!r) d->nbuf = n;
    UNLOCK;
    return r;
}

int IMV_FG_StartGrabbingEx(void *h, uint64_t maxImagesGrabbed, int strategy) {
    LOCK;
    dev *d = card_of(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : strategy < 0 || strategy > GRAB_UPCOMING ? IMV_FG_INVALID_PARAM
          : d->grabbing ? IMV_FG_INVALID_ACCESS : IMV_FG_OK;
    if (!r) {
        size_t size = (size_t)feat_i(d, "Width") * feat_i(d, "Height");
        free_slots(d);
        d->slots = calloc(d->nbuf, sizeof(slot));
        for (d->nslot = 0; d->slots && d->nslot < d->nbuf; d->nslot++)
            if (!(d->slots[d->nslot].f.pData = malloc(size))) break;
        if (d->nslot < d->nbuf) { free_slots(d); r = IMV_FG_NO_MEMORY; }
    }
    if (!r) {
        d->made = 0; d->maxn = maxImagesGrabbed; d->strategy = strategy; d->stop = 0; d->last_ts = 0;
        if (pthread_create(&d->th, NULL, acquire, d)) r = IMV_FG_ERROR;
        else d->grabbing = 1;
    }
    UNLOCK;
    return r;
}

int IMV_FG_StartGrabbing(void *h) { return IMV_FG_StartGrabbingEx(h, 0, GRAB_SEQUENTIAL); }

bool IMV_FG_IsGrabbing(void *h) { LOCK; dev *d = card_of(h); bool r = d && d->grabbing; UNLOCK; return r; }

int IMV_FG_StopGrabbing(void *h) {
    LOCK;
    dev *d = card_of(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : !d->grabbing ? IMV_FG_NOT_GRABBING : IMV_FG_OK;
    if (!r) stop_grab(d);
    UNLOCK;
    return r;
}

int IMV_FG_AttachGrabbing(void *h, FrameCB proc, void *user) {
    LOCK;
    dev *d = card_of(h);
    if (d) d->fcb = proc, d->fcb_user = user;
    UNLOCK;
    return d ? IMV_FG_OK : IMV_FG_INVALID_HANDLE;
}

/* timeoutMS 0xFFFFFFFF waits without end */
int IMV_FG_GetFrame(void *h, IMV_FG_Frame *frame, unsigned timeoutMS) {
    LOCK;
    dev *d = card_of(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : !frame ? IMV_FG_INVALID_PARAM : !d->grabbing ? IMV_FG_NOT_GRABBING : IMV_FG_OK;
    if (!r) {
        struct timespec t = at_ns(now_ns() + timeoutMS * 1000000ull);
        slot *s;
        int w = 0;
        if (d->strategy == GRAB_UPCOMING) discard_queued(d);
        while (!(s = oldest_queued(d))) {
            if (!d->grabbing) { r = IMV_FG_NOT_GRABBING; break; }
            if (w == ETIMEDOUT) { r = IMV_FG_NO_DATA; break; }
            w = timeoutMS == 0xffffffffu ? pthread_cond_wait(&d->cv, &mx) : pthread_cond_timedwait(&d->cv, &mx, &t);
        }
        if (s) { hand_out(s); *frame = s->f; }
    }
    UNLOCK;
    return r;
}

static slot *held_slot(dev *d, void *fh) {
    for (unsigned i = 0; fh && i < d->nslot; i++)
        if (d->slots[i].state == S_HELD && d->slots[i].hid == (uintptr_t)fh) return &d->slots[i];
    return NULL;
}
static clone **clone_link(void *fh) {
    clone **p = &clones;
    while (*p && (void *)*p != fh) p = &(*p)->next;
    return fh && *p ? p : NULL;
}

int IMV_FG_ReleaseFrame(void *h, IMV_FG_Frame *frame) {
    LOCK;
    dev *d = card_of(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : !frame ? IMV_FG_INVALID_PARAM : IMV_FG_OK;
    slot *s = r ? NULL : held_slot(d, frame->frameHandle);
    clone **c = r || s ? NULL : clone_link(frame->frameHandle);
    if (s) s->state = S_FREE;
    else if (c) { clone *dead = *c; *c = dead->next; free(dead); }
    else if (!r) r = IMV_FG_INVALID_FRAME_HANDLE;
    if (!r) frame->frameHandle = NULL, frame->pData = NULL;
    UNLOCK;
    return r;
}

/* the copy lives until IMV_FG_ReleaseFrame is called on it */
int IMV_FG_CloneFrame(void *h, IMV_FG_Frame *src, IMV_FG_Frame *dst) {
    LOCK;
    dev *d = card_of(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : !src || !dst ? IMV_FG_INVALID_PARAM : IMV_FG_OK;
    slot *s = r ? NULL : held_slot(d, src->frameHandle);
    clone **l = r || s ? NULL : clone_link(src->frameHandle);
    IMV_FG_Frame *from = s ? &s->f : l ? &(*l)->f : NULL;
    clone *c = NULL;
    if (!r && !from) r = IMV_FG_INVALID_FRAME_HANDLE;
    else if (!r && !(c = malloc(sizeof *c + from->frameInfo.size))) r = IMV_FG_NO_MEMORY;
    if (c) {
        memcpy(c->data, from->pData, from->frameInfo.size);
        c->f = *from; c->f.frameHandle = c; c->f.pData = c->data;
        c->next = clones; clones = c;
        *dst = c->f;
    }
    UNLOCK;
    return r;
}

/* counts for the card's stream type: frames received into a buffer, lost for want of a free one, and errors */
int IMV_FG_GetStatisticsInfo(void *h, IMV_FG_StreamStatisticsInfo *st) {
    LOCK;
    dev *d = card_of(h);
    int r = !d ? IMV_FG_INVALID_HANDLE : !st ? IMV_FG_INVALID_PARAM : IMV_FG_OK;
    if (!r) {
        double fps = d->interval ? 1e9 / d->interval : 0, mbps = fps * d->fsize * 8 / 1e6;
        memset(st, 0, sizeof *st);
        st->nDeviceType = card_desc[d->idx].dtype;
        if (st->nDeviceType == DEV_GIGE) {
            IMV_FG_GigEStreamStatsInfo *g = &st->info.gige;
            g->imageError = d->errors; g->lostPacketBlock = d->lost; g->imageReceived = d->received;
            g->fps = fps; g->bandwidth = mbps;
        } else {
            IMV_FG_CLStreamStatsInfo *c = &st->info.cl;
            c->imageError = d->errors; c->lostPacketBlock = d->lost; c->imageReceived = d->received;
            c->fps = fps; c->bandwidth = mbps;
        }
    }
    UNLOCK;
    return r;
}

int IMV_FG_ResetStatisticsInfo(void *h) {
    LOCK;
    dev *d = card_of(h);
    if (d) d->received = d->lost = d->errors = d->interval = d->last_ts = 0;
    UNLOCK;
    return d ? IMV_FG_OK : IMV_FG_INVALID_HANDLE;
}
