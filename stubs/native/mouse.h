/*
 * Stand-in for the mice themselves (a device, not rebuilt): shared declarations of the plain
 * simulated mice behind the stand-ins for hid.dll, setupapi.dll and kernel32.dll. One simulated
 * mouse per product of DeviceLayer.ProdClass plus BAT6PLUS and the 2054-byte M2054; which of them
 * are plugged in is chosen by the test (MOUSE_STANDIN environment variable or the exported
 * StandIn_Plug). Each keeps in its memory what reports write and answers reads from that memory
 * (mouse.c).
 */
#ifndef MOUSE_STANDIN_H
#define MOUSE_STANDIN_H

#include <stdint.h>
#include <stddef.h>

#define SI_EXPORT __attribute__((visibility("default")))

/* Win32 error codes the stand-ins report (errno carries them to Marshal.GetLastWin32Error). */
#define SI_ERROR_FILE_NOT_FOUND 2
#define SI_ERROR_INVALID_HANDLE 6
#define SI_ERROR_INVALID_PARAMETER 87
#define SI_ERROR_INSUFFICIENT_BUFFER 122
#define SI_ERROR_NO_MORE_ITEMS 259
#define SI_ERROR_OPERATION_ABORTED 995
#define SI_ERROR_IO_PENDING 997
#define SI_ERROR_DEVICE_NOT_CONNECTED 1167

typedef struct { uint32_t Data1; uint16_t Data2, Data3; uint8_t Data4[8]; } SI_GUID;

/* Win32 OVERLAPPED (x64 layout). */
typedef struct { uintptr_t Internal, InternalHigh; uint32_t Offset, OffsetHigh; void *hEvent; } SI_OVERLAPPED;

extern const SI_GUID si_hid_guid;

void si_set_error(uint32_t err);
uint32_t si_get_error(void);

/* Enumeration: a snapshot of the plugged mice (indices into the product table). */
int si_snapshot(int *idx, int max);
int si_instance_id(int dev, char *out, size_t size);   /* HID\VID_..&PID_..&MI_..&COLxx\7&...  */
int si_device_path(int dev, char *out, size_t size);   /* \\?\hid#vid_..#7&...#{4d1e55b2-...}   */
const char *si_product_string(int dev);

/* Handles (device handles from CreateFile, events from CreateEvent). */
void *si_open(const char *path);
int si_close(void *h);
int si_dev_of(void *h);     /* product index of an open device handle whose mouse is plugged, or -1 */
int si_attributes(int dev, uint16_t *vid, uint16_t *pid, uint16_t *version);
int si_caps(int dev, uint16_t *usage, uint16_t *page, uint16_t *in, uint16_t *out, uint16_t *feat);
int si_set_feature(int dev, const uint8_t *buf, size_t len);
int si_get_feature(int dev, uint8_t *buf, size_t len);
int si_write(void *h, const uint8_t *buf, size_t len);
int si_read(void *h, uint8_t *buf, size_t len, uint32_t *done, SI_OVERLAPPED *ov);
int si_cancel(void *h);
void *si_event_new(int manual, int initial);
uint32_t si_wait(void *h, uint32_t ms);
int si_overlapped_result(void *h, SI_OVERLAPPED *ov, uint32_t *done, int wait);

/* UTF-16 <-> ASCII for the W entry points (device paths and ids are ASCII). */
void si_from_w(const uint16_t *w, char *out, size_t size);
void si_to_w(const char *s, uint16_t *out, size_t count);

#endif
