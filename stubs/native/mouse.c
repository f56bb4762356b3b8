/*
 * Stand-in for the mice themselves (a device, not rebuilt): one plain simulated mouse per product
 * of DeviceLayer.ProdClass (SURF_RGB, DWS, _STRIKE6, STRIKE6, MAD4) plus BAT6PLUS (0738:0C11) and
 * M2054 (0738:0C13), a plain mouse with 2054-byte feature reports for the API's whole-block paths.
 * Each enumerates as its product's HID interface (VID, PID, MI, COL) and holds a memory image:
 * a 32 KB byte memory, profile blocks, profile names, macro slots and sensor registers, all erased
 * (0xFF) when it is plugged in. Feature and output reports write into that memory; read commands
 * are answered from it in the framing the device code checks (0xB0 acknowledgements). The test
 * picks the plugged mice: environment variable MOUSE_STANDIN ("DWS,BAT6PLUS") or the exported
 * StandIn_Plug; StandIn_Input queues an input report (ReadFile returns it).
 *
 * Report 0x0C (the command report; with report ID 0 the same commands are taken):
 *   C4 00 reload/enable setting, C4 01 restart, C4 05 x boot loader, C4 06 x firmware AP mode,
 *   C4 03 02 03 z r g b LED test colour of zone z (kept; StandIn_Led tells it)
 *   C4 08 02 -> B0 AA 55 fw          C4 08 00 -> B0 55 AA dongle fw
 *   C4 0A s  reset profile s to defaults      C4 17 s -> B0 s (profile s cleared)
 *   C4 0B m  select macro m (report 4, DC/DD addresses with bit 15 set)
 *   C4 0C s  select profile s (reports 5 and 6)      C4 11 -> B0 battery%
 *   C5 01 a  -> B0 C5 01 a 00 v (sensor register a)  C5 00 a v -> B0 C5 00 a 00 v
 *   C6 01 m b data -> B0 C6 01 m b (macro m, block b)     C6 00 m b -> B0 C6 m b data
 *   C7 01 p c data -> B0 C7 01 p c (profile p, chunk c of feat-6 bytes: 128, or 2048 on M2054,
 *   at 512+p*2048+c*128)   C7 00 p c -> B0 C7 00 p data[feat-6]
 *   C8 01 n 00 data -> B0 C8 01 n (128-byte block n at n*128)
 *   DC lo hi d0..d5 -> B0 C1 lo hi (6 bytes at lo|hi<<8; with bit 15: 4 bytes [5..8] to the macro)
 *   DD lo hi -> B0 C0 lo hi d0..d5          DF lo hi [hh] -> B0 C0 lo hi d (one byte)
 *   DE lo hi [hh] d -> B0 DE lo hi hh d (hh only on 3-byte-address mice; else hh = 0)
 *   report 0: 00 00 00 00 03 00 81 00 -> [8],[9] = version;  00 00 00 00 02 00 83 00 -> [8] = battery%
 * M2054 only: C6 01 m cs data[2048] -> B0 C6 01 m (one report whose byte sum with cs is 0; a wrong
 *   cs is refused: B0 alone);  C4 13 p x selects profile p for report 0x0E, which writes
 *   "0E 00 p cs data[2048]" (same checksum) to 512+p*2048 and reads "0E B0 p cs data".
 * Replies are fetched with GetFeature(0x0C); a mouse with "prefix" puts the report ID 0x0C before
 * them (BAT6PLUS: 0C B0 ...), the others answer B0 ... in byte 0.
 * Reports 4/5/6 (macro 256 bytes, profile 542 bytes, name 47 bytes): "id 00 n cs data" writes and
 * is acknowledged B0 id n cs cs; GetFeature(id) answers "id B0 n cs data" for the selected slot.
 * Any other report ID is kept as written and read back as it is (e.g. SURF_RGB colour report 9).
 * Output report (WriteFile or HidD_SetOutputReport) "00 FA 30 01" answers the input report
 * "00 FA 30 01 00 00 mV-lo mV-hi" (battery voltage); "00 FA 30 02 00 n" stores level n; "00 FA 06"
 * resets the profiles; any other output report runs as a command report whose reply is also sent
 * as an input report.
 * Memory: 0x10 current slot (DWS, low nibble, 0x40 flag), 0x93 EEPROM id, 0x94 profile level
 * (count<<4 | current), 512 + p*2048 profile p. Sensor register 0 holds the sensor id.
 */
#include "mouse.h"
#include <ctype.h>
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct {
    const char *key, *name;
    uint16_t vid, pid, version;
    int mi, col;            /* -1: no MI_/COL token in the instance id */
    uint16_t feat, in, out; /* report byte lengths (HIDP_CAPS) */
    int prefix, addr3;      /* replies start with the report ID; DE/DF take a 3-byte address */
    uint8_t fw, dongle, sensor_id;
} Product;

static const Product products[] = {
    { "SURF_RGB", "GalraZo SURF RGB Gaming Mouse", 0x0738, 0x0F01, 0x4012, 1, -1, 65, 65, 65, 0, 0, 0x12, 0x11, 0x42 },
    { "DWS", "GalraZo DWS Wireless Mouse", 0x0738, 0x0C09, 0x4012, 1, 3, 549, 9, 9, 0, 0, 0x12, 0x11, 0x42 },
    { "_STRIKE6", "STRIKE6 Gaming Mouse", 0x2442, 0x0001, 0x4012, 1, 5, 549, 9, 9, 0, 0, 0x12, 0x11, 0x42 },
    { "STRIKE6", "STRIKE6 Gaming Mouse", 0x0738, 0x0A08, 0x4012, 0, -1, 549, 9, 9, 0, 0, 0x12, 0x11, 0x42 },
    { "MAD4", "MAD4 Gaming Mouse", 0x0C76, 0x161F, 0x4012, 3, -1, 549, 9, 9, 0, 0, 0x12, 0x11, 0x47 },
    { "BAT6PLUS", "GalraZo BAT6 Plus Mouse", 0x0738, 0x0C11, 0x0105, 3, 1, 134, 65, 65, 1, 1, 0x05, 0x04, 0x4C },
    { "M2054", "GalraZo M2054 Mouse", 0x0738, 0x0C13, 0x0105, 3, 1, 2054, 65, 65, 1, 1, 0x05, 0x04, 0x4C },
};
#define NPROD ((int)(sizeof products / sizeof products[0]))
#define MEMSIZE 0x8000
#define MACROS 128
#define MACROSIZE 2048
#define BLOCK(p) ((p)->feat == 2054)
#define SLOTS 8
#define PROFSIZE 542
#define NAMESIZE 47
#define MAXREP 2112
#define QLEN 32

typedef struct {
    int plugged;
    uint8_t mem[MEMSIZE], macro[MACROS][MACROSIZE], prof[SLOTS][PROFSIZE], name[SLOTS][NAMESIZE];
    uint8_t sensor[256], rep[16][MAXREP], reply[MAXREP];
    int replylen, selmacro, selslot, battery, level;
    uint8_t led[16][3];
    uint8_t in[QLEN][MAXREP];
    int inlen[QLEN], qhead, qcount;
} Mouse;

static Mouse mice[NPROD];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t changed = PTHREAD_COND_INITIALIZER;
static int plug_chosen;
static __thread uint32_t last_error;

const SI_GUID si_hid_guid = { 0x4D1E55B2, 0xF16F, 0x11CF, { 0x88, 0xCB, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };

void si_set_error(uint32_t err) { last_error = err; errno = (int)err; }
uint32_t si_get_error(void) { return last_error; }

/* ---- memory image ------------------------------------------------------------------------ */

static void reset_profile(Mouse *m, int s)
{
    memset(m->prof[s], 0xFF, PROFSIZE);
    memset(m->name[s], 0xFF, NAMESIZE);
}

static void plug_in(int d)
{
    Mouse *m = &mice[d];
    int s;
    memset(m, 0, sizeof *m);
    memset(m->mem, 0xFF, sizeof m->mem);
    memset(m->macro, 0xFF, sizeof m->macro);
    for (s = 0; s < SLOTS; s++)
        reset_profile(m, s);
    m->mem[0x10] = 0x40;        /* current slot 0 */
    m->mem[0x94] = 0x50;        /* 5 profiles, current 0 */
    m->sensor[0] = products[d].sensor_id;
    m->battery = 80;
    m->plugged = 1;
}

/* Plugs exactly the listed products (comma, space or semicolon separated keys). */
static int plug_list(const char *list)
{
    int d, n = 0;
    for (d = 0; d < NPROD; d++) {
        int want = 0;
        const char *p = list ? list : "";
        size_t k = strlen(products[d].key);
        while (*p) {
            size_t len = strcspn(p, ", ;");
            if (len == k && strncasecmp(p, products[d].key, k) == 0)
                want = 1;
            p += len;
            p += strspn(p, ", ;");
        }
        if (want && !mice[d].plugged)
            plug_in(d);
        if (!want)
            mice[d].plugged = 0;
        n += want;
    }
    pthread_cond_broadcast(&changed);
    return n;
}

/* Test control: plugs in the listed mice (NULL: read MOUSE_STANDIN again); returns the count. */
SI_EXPORT int StandIn_Plug(const char *keys)
{
    int n;
    pthread_mutex_lock(&lock);
    plug_chosen = keys != NULL;
    n = plug_list(keys ? keys : getenv("MOUSE_STANDIN"));
    pthread_mutex_unlock(&lock);
    return n;
}

static void queue_input(Mouse *m, const uint8_t *rep, size_t len)
{
    int slot;
    if (len > MAXREP)
        len = MAXREP;
    if (m->qcount == QLEN) {
        m->qhead = (m->qhead + 1) % QLEN;
        m->qcount--;
    }
    slot = (m->qhead + m->qcount) % QLEN;
    memset(m->in[slot], 0, MAXREP);
    memcpy(m->in[slot], rep, len);
    m->inlen[slot] = (int)len;
    m->qcount++;
}

static void complete_reads(int d);

/* Test control: the mouse sends an input report (e.g. 03 A2 s after a slot change). */
SI_EXPORT int StandIn_Input(const char *key, const uint8_t *report, int len)
{
    int d, ok = 0;
    pthread_mutex_lock(&lock);
    for (d = 0; d < NPROD; d++)
        if (mice[d].plugged && strcasecmp(key, products[d].key) == 0 && len > 0) {
            queue_input(&mice[d], report, (size_t)len);
            complete_reads(d);
            ok = 1;
        }
    pthread_cond_broadcast(&changed);
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Test control: the colour the LED test command last gave zone z of the mouse. */
SI_EXPORT int StandIn_Led(const char *key, int zone, uint8_t *rgb)
{
    int d, ok = 0;
    pthread_mutex_lock(&lock);
    for (d = 0; d < NPROD; d++)
        if (mice[d].plugged && strcasecmp(key, products[d].key) == 0) {
            memcpy(rgb, mice[d].led[zone % 16], 3);
            ok = 1;
        }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* ---- the command dispatcher ---------------------------------------------------------------- */

static uint8_t checksum(const uint8_t *p, size_t n)
{
    uint8_t cs = 0;
    while (n--)
        cs += *p++;
    return cs ? (uint8_t)(0x100 - cs) : 0;
}

/* Sets the reply fetched by GetFeature(0x0C): [0C] B0 then the given bytes. */
static void reply(int d, const uint8_t *p, size_t n)
{
    Mouse *m = &mice[d];
    int k = 0;
    memset(m->reply, 0, sizeof m->reply);
    if (products[d].prefix)
        m->reply[k++] = 0x0C;
    m->reply[k++] = 0xB0;
    if (n > MAXREP - 2)
        n = MAXREP - 2;
    memcpy(m->reply + k, p, n);
    m->replylen = k + (int)n;
}

static uint8_t at(const uint8_t *buf, size_t len, size_t i) { return i < len ? buf[i] : 0; }

static void command(int d, const uint8_t *b, size_t len)
{
    Mouse *m = &mice[d];
    const Product *p = &products[d];
    uint8_t r[MAXREP];
    size_t i, n, off;
    unsigned a = at(b, len, 2) | at(b, len, 3) << 8;
    uint8_t cmd = at(b, len, 1), sub = at(b, len, 2), x = at(b, len, 3), y = at(b, len, 4);

    switch (cmd) {
    case 0xC4:
        switch (sub) {
        case 0x08:
            r[0] = x == 0 ? 0x55 : 0xAA;
            r[1] = r[0] == 0x55 ? 0xAA : 0x55;
            r[2] = r[0] == 0x55 ? p->dongle : p->fw;
            reply(d, r, 3);
            break;
        case 0x0A:
            reset_profile(m, x % SLOTS);
            break;
        case 0x0B:
            m->selmacro = x % MACROS;
            break;
        case 0x0C:
            m->selslot = x % SLOTS;
            break;
        case 0x11:
            r[0] = (uint8_t)m->battery;
            reply(d, r, 1);
            break;
        case 0x13:
            m->selslot = x % SLOTS;
            break;
        case 0x03:
            if (x == 0x02 && y == 0x03)
                for (i = 0; i < 3; i++)
                    m->led[at(b, len, 5) % 16][i] = at(b, len, 6 + i);
            break;
        case 0x17:
            reset_profile(m, x % SLOTS);
            r[0] = x;
            reply(d, r, 1);
            break;
        }
        break;
    case 0xC5:
        if (sub == 0x00)
            m->sensor[x] = y;
        r[0] = 0xC5; r[1] = sub; r[2] = x; r[3] = 0; r[4] = m->sensor[x];
        reply(d, r, 5);
        break;
    case 0xC6:
        n = p->feat - 5u;
        off = (size_t)y * n;
        if (sub == 0x01 && BLOCK(p)) {
            r[0] = 0xC6; r[1] = 0x01; r[2] = x;
            if (len < 5 + MACROSIZE || checksum(b + 5, MACROSIZE) != y) {
                reply(d, r, 0);
                break;
            }
            memcpy(m->macro[x % MACROS], b + 5, MACROSIZE);
            reply(d, r, 3);
        } else if (sub == 0x01) {
            for (i = 0; i < n && off + i < MACROSIZE; i++)
                m->macro[x % MACROS][off + i] = at(b, len, 5 + i);
            r[0] = 0xC6; r[1] = 0x01; r[2] = x; r[3] = y;
            reply(d, r, 4);
        } else {
            r[0] = 0xC6; r[1] = x; r[2] = y;
            for (i = 0; i < n; i++)
                r[3 + i] = off + i < MACROSIZE ? m->macro[x % MACROS][off + i] : 0xFF;
            reply(d, r, 3 + n);
        }
        break;
    case 0xC7:
        off = 512 + (size_t)x * 2048 + (size_t)y * 128;
        if (sub == 0x01) {
            n = len > 5 ? len - 5 : 0;
            n = n < p->feat - 6u ? n : p->feat - 6u;
            for (i = 0; i < n && off + i < MEMSIZE; i++)
                m->mem[off + i] = b[5 + i];
            r[0] = 0xC7; r[1] = 0x01; r[2] = x; r[3] = y;
            reply(d, r, 4);
        } else {
            r[0] = 0xC7; r[1] = 0x00; r[2] = x;
            for (i = 0; i < p->feat - 6u; i++)
                r[3 + i] = off + i < MEMSIZE ? m->mem[off + i] : 0xFF;
            reply(d, r, 3 + i);
        }
        break;
    case 0xC8:
        off = (size_t)x * 128;
        for (i = 0; i < 128 && off + i < MEMSIZE; i++)
            m->mem[off + i] = at(b, len, 5 + i);
        r[0] = 0xC8; r[1] = 0x01; r[2] = x;
        reply(d, r, 3);
        break;
    case 0xDC:
        if (a & 0x8000) {
            for (i = 0; i < 4 && (a & 0x7FFF) + i < MACROSIZE; i++)
                m->macro[m->selmacro][(a & 0x7FFF) + i] = at(b, len, 5 + i);
        } else {
            for (i = 0; i < 6; i++)
                m->mem[(a + i) % MEMSIZE] = at(b, len, 4 + i);
        }
        r[0] = 0xC1; r[1] = (uint8_t)a; r[2] = (uint8_t)(a >> 8);
        reply(d, r, 3);
        break;
    case 0xDD:
        r[0] = 0xC0; r[1] = (uint8_t)a; r[2] = (uint8_t)(a >> 8);
        if (a & 0x8000) {
            r[3] = 0;
            for (i = 0; i < 4; i++)
                r[4 + i] = (a & 0x7FFF) + i < MACROSIZE ? m->macro[m->selmacro][(a & 0x7FFF) + i] : 0xFF;
        } else {
            for (i = 0; i < 6; i++)
                r[3 + i] = m->mem[(a + i) % MEMSIZE];
        }
        reply(d, r, 9);
        break;
    case 0xDE:
        r[3] = p->addr3 ? y : 0;
        r[4] = p->addr3 ? at(b, len, 5) : y;
        m->mem[(a | (unsigned)r[3] << 16) % MEMSIZE] = r[4];
        r[0] = 0xDE; r[1] = (uint8_t)a; r[2] = (uint8_t)(a >> 8);
        reply(d, r, 5);
        break;
    case 0xDF:
        r[0] = 0xC0; r[1] = (uint8_t)a; r[2] = (uint8_t)(a >> 8);
        r[3] = m->mem[(a | (p->addr3 ? (unsigned)y << 16 : 0)) % MEMSIZE];
        reply(d, r, 4);
        break;
    case 0x00:
        /* report ID 0 vendor query: 00 00 00 ll 00 cc -> reply with the answer from byte 8 */
        memset(m->reply, 0, sizeof m->reply);
        memcpy(m->reply, b, len < 8 ? len : 8);
        m->reply[0] = 0x0C;
        if (at(b, len, 6) == 0x81) {
            m->reply[8] = (uint8_t)(p->version >> 8);
            m->reply[9] = (uint8_t)p->version;
        } else if (at(b, len, 6) == 0x83)
            m->reply[8] = (uint8_t)m->battery;
        m->replylen = 10;
        break;
    }
}

static int set_feature(int d, const uint8_t *b, size_t len)
{
    Mouse *m = &mice[d];
    uint8_t r[4];
    if (len == 0)
        return 0;
    if (b[0] == 0x0C || b[0] == 0x00) {
        command(d, b, len);
    } else if (b[0] == 0x0E && BLOCK(&products[d]) && len >= 4 + 2048) {
        r[0] = 0x0E; r[1] = b[2]; r[2] = b[3]; r[3] = b[3];
        if (checksum(b + 4, 2048) == b[3])
            memcpy(m->mem + 512 + (size_t)(b[2] % SLOTS) * 2048, b + 4, 2048);
        else
            r[0] = 0;
        reply(d, r, 4);
    } else if (b[0] >= 4 && b[0] <= 6 && len > 4) {
        /* id 00 n cs data */
        uint8_t *dst = b[0] == 4 ? m->macro[b[2] % MACROS] : b[0] == 5 ? m->prof[b[2] % SLOTS] : m->name[b[2] % SLOTS];
        size_t size = b[0] == 4 ? MACROSIZE : b[0] == 5 ? PROFSIZE : NAMESIZE;
        size_t n = len - 4 < size ? len - 4 : size;
        memcpy(dst, b + 4, n);
        r[0] = b[0]; r[1] = b[2]; r[2] = b[3]; r[3] = b[3];
        reply(d, r, 4);
    } else if (b[0] < 16) {
        memset(m->rep[b[0]], 0, MAXREP);
        memcpy(m->rep[b[0]], b, len < MAXREP ? len : MAXREP);
    }
    return 1;
}

int si_set_feature(int d, const uint8_t *b, size_t len)
{
    int ok;
    pthread_mutex_lock(&lock);
    ok = set_feature(d, b, len);
    pthread_mutex_unlock(&lock);
    return ok;
}

int si_get_feature(int d, uint8_t *b, size_t len)
{
    Mouse *m = &mice[d];
    uint8_t id = len ? b[0] : 0;
    if (len == 0)
        return 0;
    pthread_mutex_lock(&lock);
    memset(b, 0, len);
    if (id == 0x0C || id == 0x00) {
        memcpy(b, m->reply, len < MAXREP ? len : MAXREP);
    } else if (id == 0x0E && BLOCK(&products[d])) {
        const uint8_t *src = m->mem + 512 + (size_t)m->selslot * 2048;
        b[0] = id;
        if (len > 3) { b[1] = 0xB0; b[2] = (uint8_t)m->selslot; b[3] = checksum(src, 2048); }
        if (len > 4)
            memcpy(b + 4, src, len - 4 < 2048 ? len - 4 : 2048);
    } else if (id >= 4 && id <= 6) {
        int n = id == 4 ? m->selmacro : m->selslot;
        const uint8_t *src = id == 4 ? m->macro[n] : id == 5 ? m->prof[n] : m->name[n];
        size_t size = id == 4 ? 256 : id == 5 ? PROFSIZE : NAMESIZE;
        b[0] = id;
        if (len > 1) b[1] = 0xB0;
        if (len > 2) b[2] = (uint8_t)n;
        if (len > 3) b[3] = checksum(src, size);
        if (len > 4)
            memcpy(b + 4, src, len - 4 < size ? len - 4 : size);
    } else if (id < 16) {
        memcpy(b, m->rep[id], len < MAXREP ? len : MAXREP);
        b[0] = id;
    } else {
        b[0] = id;
    }
    pthread_mutex_unlock(&lock);
    return 1;
}

/* ---- enumeration ----------------------------------------------------------------------------- */

static void choose_default(void)
{
    if (!plug_chosen)
        plug_list(getenv("MOUSE_STANDIN"));
}

int si_snapshot(int *idx, int max)
{
    int d, n = 0;
    pthread_mutex_lock(&lock);
    choose_default();
    for (d = 0; d < NPROD && n < max; d++)
        if (mice[d].plugged)
            idx[n++] = d;
    pthread_mutex_unlock(&lock);
    return n;
}

int si_instance_id(int d, char *out, size_t size)
{
    const Product *p = &products[d];
    char mi[16] = "", col[16] = "";
    if (p->mi >= 0)
        snprintf(mi, sizeof mi, "&MI_%02X", p->mi);
    if (p->col >= 0)
        snprintf(col, sizeof col, "&COL%02X", p->col);
    /* BAT6PLUS enumerates under its transport GUID, which BAT6PLUSInterface checks */
    const char *bus = strcmp(p->key, "BAT6PLUS") == 0 ? "{902984E4-EC9C-428C-8A2A-D25E0501A566}&" : "";
    return snprintf(out, size, "HID\\%sVID_%04X&PID_%04X%s%s\\7&1A2B3C%02X&0&0000", bus, p->vid, p->pid, mi, col, d);
}

int si_device_path(int d, char *out, size_t size)
{
    char id[128], *c;
    int n;
    si_instance_id(d, id, sizeof id);
    for (c = id; *c; c++)
        *c = *c == '\\' ? '#' : (char)tolower((unsigned char)*c);
    n = snprintf(out, size, "\\\\?\\%s#{4d1e55b2-f16f-11cf-88cb-001111000030}", id);
    return n;
}

const char *si_product_string(int d) { return products[d].name; }

int si_attributes(int d, uint16_t *vid, uint16_t *pid, uint16_t *version)
{
    *vid = products[d].vid;
    *pid = products[d].pid;
    *version = products[d].version;
    return 1;
}

int si_caps(int d, uint16_t *usage, uint16_t *page, uint16_t *in, uint16_t *out, uint16_t *feat)
{
    *usage = 0x02;          /* generic desktop mouse */
    *page = 0x01;
    *in = products[d].in;
    *out = products[d].out;
    *feat = products[d].feat;
    return 1;
}

/* ---- handles ------------------------------------------------------------------------------- */

#define NHANDLES 1024
#define HBASE 0x4D000000u
typedef struct {
    int used, dev, is_event, manual, signaled;
    uint8_t *rbuf;          /* pending overlapped read */
    size_t rlen;
    SI_OVERLAPPED *rov;
} Handle;
static Handle handles[NHANDLES];

static Handle *handle_of(void *h)
{
    uintptr_t v = (uintptr_t)h;
    if (v <= HBASE || v > HBASE + NHANDLES || !handles[v - HBASE - 1].used)
        return NULL;
    return &handles[v - HBASE - 1];
}

static void *handle_new(void)
{
    int i;
    for (i = 0; i < NHANDLES; i++)
        if (!handles[i].used) {
            memset(&handles[i], 0, sizeof handles[i]);
            handles[i].used = 1;
            return (void *)(uintptr_t)(HBASE + i + 1);
        }
    return NULL;
}

static int same_path(const char *a, const char *b)
{
    return strcasecmp(a, b) == 0;
}

void *si_open(const char *path)
{
    int d;
    void *h = NULL;
    char mine[256];
    pthread_mutex_lock(&lock);
    choose_default();
    for (d = 0; d < NPROD; d++) {
        si_device_path(d, mine, sizeof mine);
        if (mice[d].plugged && path && same_path(path, mine)) {
            h = handle_new();
            if (h)
                handle_of(h)->dev = d;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    if (!h) {
        si_set_error(SI_ERROR_FILE_NOT_FOUND);
        return (void *)(intptr_t)-1;
    }
    return h;
}

static void signal_event(void *ev)
{
    Handle *e = handle_of(ev);
    if (e && e->is_event) {
        e->signaled = 1;
        pthread_cond_broadcast(&changed);
    }
}

static void finish_read(Handle *h, int err, size_t n)
{
    h->rov->Internal = (uintptr_t)err;
    h->rov->InternalHigh = n;
    signal_event(h->rov->hEvent);
    h->rov = NULL;
    h->rbuf = NULL;
}

static size_t take_input(Mouse *m, uint8_t *buf, size_t len)
{
    size_t n = (size_t)m->inlen[m->qhead];
    if (n > len)
        n = len;
    memset(buf, 0, len);
    memcpy(buf, m->in[m->qhead], n);
    m->qhead = (m->qhead + 1) % QLEN;
    m->qcount--;
    return n;
}

/* Hands queued input reports of mouse d to pending overlapped reads (lock held). */
static void complete_reads(int d)
{
    int i;
    for (i = 0; i < NHANDLES && mice[d].qcount; i++)
        if (handles[i].used && !handles[i].is_event && handles[i].dev == d && handles[i].rov)
            finish_read(&handles[i], 0, take_input(&mice[d], handles[i].rbuf, handles[i].rlen));
}

int si_close(void *h)
{
    Handle *e;
    pthread_mutex_lock(&lock);
    e = handle_of(h);
    if (e) {
        if (e->rov)
            finish_read(e, SI_ERROR_OPERATION_ABORTED, 0);
        e->used = 0;
        pthread_cond_broadcast(&changed);
    }
    pthread_mutex_unlock(&lock);
    if (!e)
        si_set_error(SI_ERROR_INVALID_HANDLE);
    return e != NULL;
}

int si_dev_of(void *h)
{
    Handle *e;
    int d = -1;
    pthread_mutex_lock(&lock);
    e = handle_of(h);
    if (e && !e->is_event)
        d = mice[e->dev].plugged ? e->dev : -2;
    pthread_mutex_unlock(&lock);
    if (d < 0)
        si_set_error(d == -2 ? SI_ERROR_DEVICE_NOT_CONNECTED : SI_ERROR_INVALID_HANDLE);
    return d < 0 ? -1 : d;
}

/* Output report: the battery query answers with an input report, the rest are commands. */
int si_write(void *h, const uint8_t *b, size_t len)
{
    int d = si_dev_of(h);
    Mouse *m;
    if (d < 0)
        return 0;
    pthread_mutex_lock(&lock);
    m = &mice[d];
    if (len > 3 && b[1] == 0xFA && b[2] == 0x30) {
        uint8_t r[MAXREP];
        unsigned mv = 3300 + 9 * (unsigned)m->battery;
        size_t n = len < MAXREP ? len : MAXREP;
        memcpy(r, b, n);
        if (b[3] == 0x02 && len > 5)
            m->level = b[5];
        if (n > 7) {
            r[6] = (uint8_t)mv;
            r[7] = (uint8_t)(mv >> 8);
        }
        queue_input(m, r, n);
    } else if (len > 2 && b[1] == 0xFA && b[2] == 0x06) {
        int s;
        for (s = 0; s < SLOTS; s++)
            reset_profile(m, s);
    } else if (len > 1 && b[1] != 0xFA) {
        m->replylen = 0;
        set_feature(d, b, len);
        if (m->replylen)
            queue_input(m, m->reply, products[d].in);
    }
    complete_reads(d);
    pthread_mutex_unlock(&lock);
    return 1;
}

int si_read(void *h, uint8_t *buf, size_t len, uint32_t *done, SI_OVERLAPPED *ov)
{
    Handle *e;
    int d = si_dev_of(h);
    if (d < 0)
        return 0;
    pthread_mutex_lock(&lock);
    e = handle_of(h);
    for (;;) {
        if (!e || !e->used || !mice[d].plugged) {
            pthread_mutex_unlock(&lock);
            si_set_error(SI_ERROR_DEVICE_NOT_CONNECTED);
            return 0;
        }
        if (mice[d].qcount) {
            size_t n = take_input(&mice[d], buf, len);
            if (done)
                *done = (uint32_t)n;
            if (ov) {
                ov->Internal = 0;
                ov->InternalHigh = n;
                signal_event(ov->hEvent);
            }
            pthread_mutex_unlock(&lock);
            return 1;
        }
        if (ov) {
            Handle *ev = handle_of(ov->hEvent);
            if (ev && ev->is_event)
                ev->signaled = 0;
            e->rbuf = buf;
            e->rlen = len;
            e->rov = ov;
            ov->Internal = 0x103;   /* STATUS_PENDING */
            pthread_mutex_unlock(&lock);
            if (done)
                *done = 0;
            si_set_error(SI_ERROR_IO_PENDING);
            return 0;
        }
        pthread_cond_wait(&changed, &lock);
    }
}

int si_cancel(void *h)
{
    Handle *e;
    pthread_mutex_lock(&lock);
    e = handle_of(h);
    if (e && e->rov)
        finish_read(e, SI_ERROR_OPERATION_ABORTED, 0);
    pthread_mutex_unlock(&lock);
    return e != NULL;
}

void *si_event_new(int manual, int initial)
{
    void *h;
    pthread_mutex_lock(&lock);
    h = handle_new();
    if (h) {
        Handle *e = handle_of(h);
        e->is_event = 1;
        e->manual = manual;
        e->signaled = initial;
    }
    pthread_mutex_unlock(&lock);
    return h;
}

/* WaitForSingleObject: 0 signalled, 0x102 timeout, 0xFFFFFFFF failed. */
uint32_t si_wait(void *h, uint32_t ms)
{
    Handle *e;
    struct timespec t;
    uint32_t ret = 0;
    clock_gettime(CLOCK_REALTIME, &t);
    t.tv_sec += ms / 1000;
    t.tv_nsec += (long)(ms % 1000) * 1000000L;
    if (t.tv_nsec >= 1000000000L) {
        t.tv_sec++;
        t.tv_nsec -= 1000000000L;
    }
    pthread_mutex_lock(&lock);
    for (;;) {
        e = handle_of(h);
        if (!e) {
            ret = 0xFFFFFFFFu;
            break;
        }
        if (!e->is_event || e->signaled) {
            if (e->is_event && !e->manual)
                e->signaled = 0;
            break;
        }
        if (ms == 0xFFFFFFFFu)
            pthread_cond_wait(&changed, &lock);
        else if (pthread_cond_timedwait(&changed, &lock, &t) != 0) {
            ret = 0x102;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    if (ret == 0xFFFFFFFFu)
        si_set_error(SI_ERROR_INVALID_HANDLE);
    return ret;
}

int si_overlapped_result(void *h, SI_OVERLAPPED *ov, uint32_t *done, int wait)
{
    Handle *e;
    pthread_mutex_lock(&lock);
    for (;;) {
        e = handle_of(h);
        if (!e || !wait || ov->Internal != 0x103)
            break;
        pthread_cond_wait(&changed, &lock);
    }
    pthread_mutex_unlock(&lock);
    if (ov->Internal == 0x103) {
        si_set_error(SI_ERROR_IO_PENDING);
        return 0;
    }
    if (done)
        *done = (uint32_t)ov->InternalHigh;
    if (ov->Internal) {
        si_set_error((uint32_t)ov->Internal);
        return 0;
    }
    return 1;
}

/* ---- strings -------------------------------------------------------------------------------- */

void si_from_w(const uint16_t *w, char *out, size_t size)
{
    size_t i = 0;
    while (w && w[i] && i + 1 < size) {
        out[i] = w[i] < 0x80 ? (char)w[i] : '?';
        i++;
    }
    if (size)
        out[i] = 0;
}

void si_to_w(const char *s, uint16_t *out, size_t count)
{
    size_t i = 0;
    while (s[i] && i + 1 < count) {
        out[i] = (uint8_t)s[i];
        i++;
    }
    if (count)
        out[i] = 0;
}
