/*
 * Stand-in for Windows' hid.dll (HidD_* and HidP_GetCaps) for Linux and Mono: a DllImport of
 * "hid.dll" loads this libhid.so from beside the assembly. The calls reach the simulated mice of
 * mouse.c through the handles that CreateFile (kernel32 stand-in) opens. Standard Win32
 * signatures; BOOLEAN results are returned as full 0/1 ints so that C# bool and U1 both read them.
 */
#include "mouse.h"
#include <string.h>

#define HIDP_STATUS_SUCCESS 0x00110000
#define HIDP_STATUS_INVALID_PREPARSED_DATA 0xC0110001

/* HIDP_CAPS (64 bytes) */
typedef struct {
    uint16_t Usage, UsagePage, InputReportByteLength, OutputReportByteLength, FeatureReportByteLength;
    uint16_t Reserved[17];
    uint16_t NumberLinkCollectionNodes, NumberInputButtonCaps, NumberInputValueCaps, NumberInputDataIndices;
    uint16_t NumberOutputButtonCaps, NumberOutputValueCaps, NumberOutputDataIndices;
    uint16_t NumberFeatureButtonCaps, NumberFeatureValueCaps, NumberFeatureDataIndices;
} HIDP_CAPS;

/* HIDD_ATTRIBUTES */
typedef struct { uint32_t Size; uint16_t VendorID, ProductID, VersionNumber; } HIDD_ATTRIBUTES;

/* Preparsed data: one marker per product, nothing to allocate or free. */
static uint8_t preparsed[64];

SI_EXPORT void HidD_GetHidGuid(SI_GUID *guid)
{
    if (guid)
        *guid = si_hid_guid;
}

SI_EXPORT int HidD_GetAttributes(void *h, HIDD_ATTRIBUTES *a)
{
    int d = si_dev_of(h);
    if (d < 0 || !a)
        return 0;
    return si_attributes(d, &a->VendorID, &a->ProductID, &a->VersionNumber);
}

SI_EXPORT int HidD_GetPreparsedData(void *h, void **data)
{
    int d = si_dev_of(h);
    if (d < 0 || !data)
        return 0;
    *data = &preparsed[d];
    return 1;
}

SI_EXPORT int HidD_FreePreparsedData(void *data)
{
    (void)data;
    return 1;
}

SI_EXPORT uint32_t HidP_GetCaps(void *data, HIDP_CAPS *caps)
{
    uint8_t *p = data;
    if (p < preparsed || p >= preparsed + sizeof preparsed || !caps)
        return HIDP_STATUS_INVALID_PREPARSED_DATA;
    memset(caps, 0, sizeof *caps);
    si_caps((int)(p - preparsed), &caps->Usage, &caps->UsagePage, &caps->InputReportByteLength,
            &caps->OutputReportByteLength, &caps->FeatureReportByteLength);
    caps->NumberLinkCollectionNodes = 1;
    caps->NumberInputDataIndices = caps->InputReportByteLength ? 5 : 0;
    return HIDP_STATUS_SUCCESS;
}

/* The HID strings are UTF-16 (WCHAR) in every case, as on Windows. */
static int hid_string(void *h, const char *s, void *buf, uint32_t size)
{
    if (si_dev_of(h) < 0)
        return 0;
    if (!buf || size < 2) {
        si_set_error(SI_ERROR_INVALID_PARAMETER);
        return 0;
    }
    memset(buf, 0, size);
    si_to_w(s, buf, size / 2);
    return 1;
}

SI_EXPORT int HidD_GetProductString(void *h, void *buf, uint32_t size)
{
    int d = si_dev_of(h);
    return d < 0 ? 0 : hid_string(h, si_product_string(d), buf, size);
}

SI_EXPORT int HidD_GetManufacturerString(void *h, void *buf, uint32_t size)
{
    return hid_string(h, "GalraZo", buf, size);
}

SI_EXPORT int HidD_SetFeature(void *h, const uint8_t *buf, uint32_t len)
{
    int d = si_dev_of(h);
    if (d < 0)
        return 0;
    if (!buf || !len) {
        si_set_error(SI_ERROR_INVALID_PARAMETER);
        return 0;
    }
    return si_set_feature(d, buf, len);
}

SI_EXPORT int HidD_GetFeature(void *h, uint8_t *buf, uint32_t len)
{
    int d = si_dev_of(h);
    if (d < 0)
        return 0;
    if (!buf || !len) {
        si_set_error(SI_ERROR_INVALID_PARAMETER);
        return 0;
    }
    return si_get_feature(d, buf, len);
}

/* An output report goes the way WriteFile sends it (kernel32 stand-in). */
SI_EXPORT int HidD_SetOutputReport(void *h, const uint8_t *buf, uint32_t len)
{
    if (!buf || !len) {
        si_set_error(SI_ERROR_INVALID_PARAMETER);
        return 0;
    }
    return si_write(h, buf, len);
}
