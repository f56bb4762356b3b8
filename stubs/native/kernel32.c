/*
 * Stand-in for the kernel32.dll functions the device code calls (CreateFile, CloseHandle,
 * ReadFile, WriteFile, overlapped waits, GetLastError, GetSystemDefaultLangID) for Linux and Mono.
 * Mono maps "kernel32.dll" to itself, so the build writes a dllmap (<assembly>.config) that sends
 * it to this libkernel32.so. CreateFile opens the HID interface paths of the plugged simulated
 * mice (mouse.c); ReadFile returns their input reports, WriteFile sends output reports.
 */
#include "mouse.h"

#define INVALID_HANDLE ((void *)(intptr_t)-1)

SI_EXPORT void *CreateFileA(const char *name, uint32_t access, uint32_t share, void *security, uint32_t creation, uint32_t flags, void *tmpl)
{
    (void)access; (void)share; (void)security; (void)creation; (void)flags; (void)tmpl;
    return si_open(name);
}

SI_EXPORT void *CreateFileW(const uint16_t *name, uint32_t access, uint32_t share, void *security, uint32_t creation, uint32_t flags, void *tmpl)
{
    char path[512];
    si_from_w(name, path, sizeof path);
    return CreateFileA(path, access, share, security, creation, flags, tmpl);
}

SI_EXPORT int CloseHandle(void *h)
{
    return si_close(h);
}

SI_EXPORT int WriteFile(void *h, const uint8_t *buf, uint32_t len, uint32_t *written, SI_OVERLAPPED *ov)
{
    int ok = buf && len ? si_write(h, buf, len) : 0;
    if (written)
        *written = ok ? len : 0;
    if (ok && ov) {
        ov->Internal = 0;
        ov->InternalHigh = len;
    }
    return ok;
}

SI_EXPORT int ReadFile(void *h, uint8_t *buf, uint32_t len, uint32_t *done, SI_OVERLAPPED *ov)
{
    return si_read(h, buf, len, done, ov);
}

SI_EXPORT int GetOverlappedResult(void *h, SI_OVERLAPPED *ov, uint32_t *done, int wait)
{
    return si_overlapped_result(h, ov, done, wait);
}

SI_EXPORT int CancelIo(void *h)
{
    return si_cancel(h);
}

SI_EXPORT void *CreateEventA(void *security, int manual, int initial, const char *name)
{
    (void)security; (void)name;
    return si_event_new(manual, initial);
}

SI_EXPORT void *CreateEventW(void *security, int manual, int initial, const uint16_t *name)
{
    (void)security; (void)name;
    return si_event_new(manual, initial);
}

/* Returns 0 (signalled), 0x102 (timeout) or 0xFFFFFFFF. */
SI_EXPORT uint32_t WaitForSingleObject(void *h, uint32_t ms)
{
    return si_wait(h, ms);
}

SI_EXPORT uint32_t GetLastError(void)
{
    return si_get_error();
}

/* en-US */
SI_EXPORT uint16_t GetSystemDefaultLangID(void)
{
    return 0x0409;
}
