/* A small stand-in for the Win32 window and message calls that switch-back makes, written for
 * running the add-in here: registered message ids, windows with their window procedure, sending a
 * message to one window or to all top-level ones, and the foreground window. Built as
 * libuser32.so, which Mono loads for DllImport("user32.dll"); plain C calls (the C# declarations
 * use CallingConvention.Cdecl). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>

#define HWND_BROADCAST ((void *)0xFFFF)
#define GWLP_WNDPROC (-4)

typedef int64_t (*WNDPROC)(void *hwnd, uint32_t msg, uint64_t wParam, int64_t lParam);

struct message { char *name; uint32_t id; struct message *next; };
struct window { WNDPROC proc; void *parent; struct window *next; };

static struct message *messages;
static uint32_t next_message = 0xC000;
static struct window *windows; /* live windows, in the order they were made */
static void *foreground;

/* The same name gives the same id; ids start at 0xC000. */
uint32_t RegisterWindowMessageA(const char *name)
{
    struct message *m;
    for (m = messages; m; m = m->next)
        if (strcmp(m->name, name) == 0)
            return m->id;
    m = malloc(sizeof *m);
    m->name = strdup(name);
    m->id = next_message++;
    m->next = messages;
    messages = m;
    return m->id;
}

int64_t DefWindowProcW(void *hwnd, uint32_t msg, uint64_t wParam, int64_t lParam)
{
    return 0;
}

/* Any class: the window's procedure is DefWindowProcW until SetWindowLongPtrW replaces it. */
void *CreateWindowExA(uint32_t exStyle, const char *className, const char *windowName, uint32_t style,
                      int x, int y, int width, int height, void *parent, void *menu, void *instance, void *param)
{
    struct window *w = calloc(1, sizeof *w), **end = &windows;
    w->proc = DefWindowProcW;
    w->parent = parent;
    while (*end)
        end = &(*end)->next;
    *end = w;
    return w;
}

/* Only GWLP_WNDPROC: sets the window's procedure and returns the one it had. */
int64_t SetWindowLongPtrW(void *hwnd, int index, int64_t value)
{
    struct window *w = hwnd;
    WNDPROC old = w->proc;
    if (index != GWLP_WNDPROC)
        return 0;
    w->proc = (WNDPROC)(intptr_t)value;
    return (int64_t)(intptr_t)old;
}

/* Calls the window's procedure and returns its answer; to HWND_BROADCAST, every live top-level
 * window's, returning the last answer. A message that reaches no window returns 0. */
int64_t SendMessageW(void *hwnd, uint32_t msg, uint64_t wParam, int64_t lParam)
{
    int64_t result = 0;
    struct window *w, *next;
    for (w = windows; w; w = next) {
        next = w->next;
        if (w == hwnd || (hwnd == HWND_BROADCAST && w->parent == NULL))
            result = w->proc(w, msg, wParam, lParam);
    }
    return result;
}

int DestroyWindow(void *hwnd)
{
    struct window **at;
    for (at = &windows; *at; at = &(*at)->next) {
        if (*at == hwnd) {
            *at = ((struct window *)hwnd)->next;
            free(hwnd);
            return 1;
        }
    }
    return 0;
}

int SetForegroundWindow(void *hwnd)
{
    foreground = hwnd;
    return 1;
}

void *GetForegroundWindow(void)
{
    return foreground;
}
