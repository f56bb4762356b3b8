/*
 * Stand-in for Windows' setupapi.dll (SetupDi* device interface enumeration) for Linux and Mono:
 * a DllImport of "setupapi.dll" loads this libsetupapi.so. It lists the HID interfaces of the
 * simulated mice that the test has plugged in (mouse.c). Standard Win32 signatures and structure
 * layouts; the string functions exist as ...A (UTF-8, what CharSet.Auto/Ansi pick under Mono) and
 * ...W (UTF-16), as in Windows. cbSize fields are not checked.
 */
#include "mouse.h"
#include <stdlib.h>
#include <string.h>

#define DIGCF_DEVICEINTERFACE 0x10

typedef struct { uint32_t cbSize; SI_GUID InterfaceClassGuid; uint32_t Flags; uintptr_t Reserved; } SP_DEVICE_INTERFACE_DATA;
typedef struct { uint32_t cbSize; SI_GUID ClassGuid; uint32_t DevInst; uintptr_t Reserved; } SP_DEVINFO_DATA;
typedef struct { int count; int dev[16]; } DevSet;

static const SI_GUID hid_class = { 0x745A17A0, 0x74D3, 0x11D0, { 0xB6, 0xFE, 0x00, 0xA0, 0xC9, 0x0F, 0x57, 0xDA } };

static void *class_devs(const SI_GUID *guid, uint32_t flags)
{
    DevSet *set = calloc(1, sizeof *set);
    if (!guid || !(flags & DIGCF_DEVICEINTERFACE) || memcmp(guid, &si_hid_guid, sizeof *guid) == 0)
        set->count = si_snapshot(set->dev, 16);
    return set;
}

SI_EXPORT void *SetupDiGetClassDevsA(const SI_GUID *guid, const char *enumerator, void *parent, uint32_t flags)
{
    (void)enumerator; (void)parent;
    return class_devs(guid, flags);
}

SI_EXPORT void *SetupDiGetClassDevsW(const SI_GUID *guid, const uint16_t *enumerator, void *parent, uint32_t flags)
{
    (void)enumerator; (void)parent;
    return class_devs(guid, flags);
}

SI_EXPORT int SetupDiDestroyDeviceInfoList(void *set)
{
    free(set);
    return 1;
}

static void fill_devinfo(SP_DEVINFO_DATA *info, int index)
{
    if (info) {
        info->ClassGuid = hid_class;
        info->DevInst = (uint32_t)index + 1;
        info->Reserved = (uintptr_t)index + 1;
    }
}

/* The member index of an interface/devinfo record, or -1 (error set). */
static int member(DevSet *set, uintptr_t reserved)
{
    if (!set || reserved < 1 || (int)reserved > set->count) {
        si_set_error(SI_ERROR_INVALID_PARAMETER);
        return -1;
    }
    return (int)reserved - 1;
}

SI_EXPORT int SetupDiEnumDeviceInterfaces(DevSet *set, SP_DEVINFO_DATA *info, const SI_GUID *guid, uint32_t index, SP_DEVICE_INTERFACE_DATA *data)
{
    (void)info; (void)guid;
    if (!set || !data || index >= (uint32_t)set->count) {
        si_set_error(SI_ERROR_NO_MORE_ITEMS);
        return 0;
    }
    data->InterfaceClassGuid = si_hid_guid;
    data->Flags = 1;            /* SPINT_ACTIVE */
    data->Reserved = index + 1;
    return 1;
}

/* detail: DWORD cbSize followed by the path in chars (A) or WCHARs (W). */
static int interface_detail(DevSet *set, SP_DEVICE_INTERFACE_DATA *data, uint8_t *detail, uint32_t size, uint32_t *required, SP_DEVINFO_DATA *info, int wide)
{
    char path[256];
    uint32_t need;
    int i = data ? member(set, data->Reserved) : -1;
    if (i < 0)
        return 0;
    si_device_path(set->dev[i], path, sizeof path);
    need = 4 + (uint32_t)(strlen(path) + 1) * (wide ? 2 : 1);
    if (required)
        *required = need;
    fill_devinfo(info, i);
    if (!detail || size < need) {
        si_set_error(SI_ERROR_INSUFFICIENT_BUFFER);
        return 0;
    }
    if (wide)
        si_to_w(path, (uint16_t *)(detail + 4), (size - 4) / 2);
    else
        memcpy(detail + 4, path, strlen(path) + 1);
    return 1;
}

SI_EXPORT int SetupDiGetDeviceInterfaceDetailA(DevSet *set, SP_DEVICE_INTERFACE_DATA *data, uint8_t *detail, uint32_t size, uint32_t *required, SP_DEVINFO_DATA *info)
{
    return interface_detail(set, data, detail, size, required, info, 0);
}

SI_EXPORT int SetupDiGetDeviceInterfaceDetailW(DevSet *set, SP_DEVICE_INTERFACE_DATA *data, uint8_t *detail, uint32_t size, uint32_t *required, SP_DEVINFO_DATA *info)
{
    return interface_detail(set, data, detail, size, required, info, 1);
}

static int put_string(const char *s, void *buf, uint32_t count, uint32_t *required, int wide)
{
    uint32_t need = (uint32_t)strlen(s) + 1;
    if (required)
        *required = need;
    if (!buf || count < need) {
        si_set_error(SI_ERROR_INSUFFICIENT_BUFFER);
        return 0;
    }
    if (wide)
        si_to_w(s, buf, count);
    else
        memcpy(buf, s, need);
    return 1;
}

static int instance_id(DevSet *set, SP_DEVINFO_DATA *info, void *buf, uint32_t count, uint32_t *required, int wide)
{
    char id[128];
    int i = info ? member(set, info->Reserved) : -1;
    if (i < 0)
        return 0;
    si_instance_id(set->dev[i], id, sizeof id);
    return put_string(id, buf, count, required, wide);
}

SI_EXPORT int SetupDiGetDeviceInstanceIdA(DevSet *set, SP_DEVINFO_DATA *info, char *buf, uint32_t count, uint32_t *required)
{
    return instance_id(set, info, buf, count, required, 0);
}

SI_EXPORT int SetupDiGetDeviceInstanceIdW(DevSet *set, SP_DEVINFO_DATA *info, uint16_t *buf, uint32_t count, uint32_t *required)
{
    return instance_id(set, info, buf, count, required, 1);
}
