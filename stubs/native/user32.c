/*
 * Stand-in for the user32.dll functions the programs call (SetForegroundWindow, GetForegroundWindow,
 * GetWindowThreadProcessId, IsIconic, ShowWindow, ShowWindowAsync, SetCursorPos) for Linux and
 * Mono. Mono maps "user32.dll" to its own support library, so the build writes a dllmap
 * (<assembly>.config) that sends it to this libuser32.so. There is no window system here: a window
 * is named by the id of the process that owns it, the foreground window starts as this process's,
 * and the state of each window (minimized or not) is kept as the calls set it.
 */
#include <stdint.h>
#include <unistd.h>
#include <pthread.h>

#define EXPORT __attribute__((visibility("default")))
#define NWIN 64

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static uintptr_t foreground;
static uintptr_t windows[NWIN];
static int iconic[NWIN], hidden[NWIN];
static int cursor_x, cursor_y;

/* The slot of window h (created on first use), or -1 for no window. */
static int slot(uintptr_t h)
{
    int i, free_slot = -1;
    if (h == 0)
        return -1;
    for (i = 0; i < NWIN; i++) {
        if (windows[i] == h)
            return i;
        if (!windows[i] && free_slot < 0)
            free_slot = i;
    }
    if (free_slot >= 0)
        windows[free_slot] = h;
    return free_slot;
}

EXPORT int SetForegroundWindow(uintptr_t h)
{
    int ok;
    pthread_mutex_lock(&lock);
    ok = slot(h) >= 0;
    if (ok)
        foreground = h;
    pthread_mutex_unlock(&lock);
    return ok;
}

EXPORT uintptr_t GetForegroundWindow(void)
{
    uintptr_t h;
    pthread_mutex_lock(&lock);
    if (!foreground)
        foreground = (uintptr_t)getpid();
    h = foreground;
    pthread_mutex_unlock(&lock);
    return h;
}

EXPORT uint32_t GetWindowThreadProcessId(uintptr_t h, uint32_t *pid)
{
    if (pid)
        *pid = (uint32_t)h;
    return (uint32_t)h;
}

EXPORT int IsIconic(uintptr_t h)
{
    int i, r;
    pthread_mutex_lock(&lock);
    i = slot(h);
    r = i >= 0 && iconic[i];
    pthread_mutex_unlock(&lock);
    return r;
}

/* Returns whether the window was visible before; SW_HIDE 0, minimizing 2/6/7/11, restoring others. */
EXPORT int ShowWindow(uintptr_t h, int cmd)
{
    int i, was = 0;
    pthread_mutex_lock(&lock);
    i = slot(h);
    if (i >= 0) {
        was = !hidden[i];
        hidden[i] = cmd == 0;
        if (cmd != 0)
            iconic[i] = cmd == 2 || cmd == 6 || cmd == 7 || cmd == 11;
    }
    pthread_mutex_unlock(&lock);
    return was;
}

EXPORT int ShowWindowAsync(uintptr_t h, int cmd)
{
    return slot(h) >= 0 && (ShowWindow(h, cmd), 1);
}

EXPORT int SetCursorPos(int x, int y)
{
    pthread_mutex_lock(&lock);
    cursor_x = x;
    cursor_y = y;
    pthread_mutex_unlock(&lock);
    return 1;
}
