/* Stand-in for the Windows user32 window-property and window-list calls that Mono lacks
 * (SetProp, GetProp, EnumWindows, GetWindow, IsWindowVisible, GetWindowThreadProcessId).
 * It keeps the properties set on this process's windows; the windows it knows are those that
 * carry a property, all top-level, visible, unowned and of this process. Strings arrive as
 * UTF-8 (Mono's CharSet.Auto on Linux). */
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef intptr_t HWND;
typedef int (*WNDENUMPROC)(HWND, intptr_t);

struct prop { HWND hwnd; char *name; int data; struct prop *next; };
static struct prop *props;

static struct prop *find(HWND hwnd, const char *name)
{
    for (struct prop *p = props; p; p = p->next)
        if (p->hwnd == hwnd && strcmp(p->name, name) == 0)
            return p;
    return NULL;
}

int SetProp(HWND hwnd, const char *name, int data)
{
    struct prop *p = find(hwnd, name);
    if (!hwnd)
        return 0;
    if (!p) {
        p = calloc(1, sizeof *p);
        p->hwnd = hwnd;
        p->name = strdup(name);
        p->next = props;
        props = p;
    }
    p->data = data;
    return 1;
}

int GetProp(HWND hwnd, const char *name)
{
    struct prop *p = find(hwnd, name);
    return p ? p->data : 0;
}

int EnumWindows(WNDENUMPROC callback, intptr_t extra)
{
    for (struct prop *p = props; p; p = p->next) {
        struct prop *q = props;
        while (q != p && q->hwnd != p->hwnd)
            q = q->next;
        if (q == p && !callback(p->hwnd, extra))
            break;
    }
    return 1;
}

HWND GetWindow(HWND hwnd, int cmd)
{
    return 0;
}

int IsWindowVisible(HWND hwnd)
{
    for (struct prop *p = props; p; p = p->next)
        if (p->hwnd == hwnd)
            return 1;
    return 0;
}

int GetWindowThreadProcessId(HWND hwnd, int *processId)
{
    *processId = IsWindowVisible(hwnd) ? getpid() : 0;
    return *processId ? 1 : 0;
}
