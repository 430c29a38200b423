/*
 * Stand-in for the desktop's windows as DraveZa's table scan and panels ask user32 about them, for
 * EventHandler.dll, which captures the text of a poker table, and for the hook that PokerProSettings.dll sets into the
 * poker clients. Part of libdravezastubs.so (see dravezastubs.c).
 * The windows are a list in the text file that the environment variable DRAVEZA_WINDOWS names, read again at each
 * call, one window a line, the top of the z-order first (stubs/poker-client writes its windows there):
 *     pid hwnd parent visible left top right bottom class | text
 * parent 0 is a top-level window; numbers may be written 0x... A table's dashboard registration (WM_REGISTERDASHBOARD)
 * is kept here, and the hook tells the dashboard when its table moves or is gone.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <pthread.h>
#include <unistd.h>
/* Xlib's Window is an X window id; this file's Window is a window of the list. */
#define Window XWindow
#include <X11/Xlib.h>
#undef Window

typedef uint16_t WCHAR;
typedef intptr_t (*EnumWindowsCallback)(intptr_t hwnd, intptr_t lParam);
typedef void (*OutputCallback)(const WCHAR *text, int32_t source, intptr_t lParam);

intptr_t RegisterWindowMessageW(const WCHAR *name);

#define WM_GETTEXT 0x000D
#define WM_GETTEXTLENGTH 0x000E
#define GW_HWNDPREV 3
#define WM_USER 0x0400
#define WM_SOURCEPOSCHANGED (WM_USER + 1)
#define WM_DESTROYSOURCE (WM_USER + 2)
#define HOOK_INTERVAL 200
#define MAX_WINDOWS 64
#define TEXT_LENGTH 512

typedef struct {
	long pid, hwnd, parent;
	int visible;
	int32_t rect[4];
	char className[64], text[TEXT_LENGTH];
} Window;

/* The windows in the list; -1 when there is no list to read. */
static int ReadWindows(Window *list)
{
	const char *path = getenv("DRAVEZA_WINDOWS");
	FILE *file = path ? fopen(path, "r") : NULL;
	char line[1024];
	int count = 0;
	if (!file)
		return -1;
	while (count < MAX_WINDOWS && fgets(line, sizeof line, file)) {
		Window *w = &list[count];
		memset(w, 0, sizeof *w);
		if (sscanf(line, "%li %li %li %d %d %d %d %d %63s | %511[^\n]", &w->pid, &w->hwnd, &w->parent, &w->visible,
		           &w->rect[0], &w->rect[1], &w->rect[2], &w->rect[3], w->className, w->text) >= 9)
			count++;
	}
	fclose(file);
	return count;
}

static Window *Find(Window *list, int count, long hwnd)
{
	int i;
	for (i = 0; i < count; i++)
		if (list[i].hwnd == hwnd)
			return &list[i];
	return NULL;
}

/* Reads the list into list and finds hwnd there. */
static Window *Read(Window *list, long hwnd)
{
	return Find(list, ReadWindows(list), hwnd);
}

static int IsDescendant(Window *list, int count, Window *w, long ancestor)
{
	int depth;
	for (depth = 0; w && w->parent && depth < count; depth++, w = Find(list, count, w->parent))
		if (w->parent == ancestor)
			return 1;
	return 0;
}

/* UTF-8 to UTF-16 (the basic plane), at most max - 1 characters and a NUL; gives the characters written. */
static int Widen(const char *text, WCHAR *out, int max)
{
	const unsigned char *s = (const unsigned char *)text;
	int n = 0;
	while (*s && n < max - 1) {
		unsigned c = *s++;
		if (c >= 0xE0 && s[0] && s[1])
			c = (c & 0x0F) << 12 | (s[0] & 0x3F) << 6 | (s[1] & 0x3F), s += 2;
		else if (c >= 0xC0 && s[0])
			c = (c & 0x1F) << 6 | (*s++ & 0x3F);
		out[n++] = (WCHAR)c;
	}
	if (max > 0)
		out[n] = 0;
	return n;
}

/* user32 */

intptr_t EnumWindows(EnumWindowsCallback callback, intptr_t lParam)
{
	Window list[MAX_WINDOWS];
	int i, count = ReadWindows(list);
	for (i = 0; i < count; i++)
		if (list[i].parent == 0 && !callback(list[i].hwnd, lParam))
			break;
	return 1;
}

/* Children and their descendants; 0 when the callback stopped the enumeration. */
intptr_t EnumChildWindows(intptr_t parent, EnumWindowsCallback callback, intptr_t lParam)
{
	Window list[MAX_WINDOWS];
	int i, count = ReadWindows(list);
	for (i = 0; i < count; i++)
		if (IsDescendant(list, count, &list[i], parent) && !callback(list[i].hwnd, lParam))
			return 0;
	return 1;
}

intptr_t GetClassNameW(intptr_t hwnd, WCHAR *className, intptr_t max)
{
	Window list[MAX_WINDOWS], *w = Read(list, hwnd);
	return w ? Widen(w->className, className, (int)max) : 0;
}

intptr_t IsWindowVisible(intptr_t hwnd)
{
	Window list[MAX_WINDOWS], *w = Read(list, hwnd);
	return w && w->visible;
}

intptr_t GetWindowThreadProcessId(intptr_t hwnd, intptr_t *processId)
{
	Window list[MAX_WINDOWS], *w = Read(list, hwnd);
	if (!w)
		return 0;
	*processId = w->pid;
	return w->pid;
}

/* GW_HWNDPREV: the sibling just above in the z-order, 0 at the top. */
intptr_t GetWindow(intptr_t hwnd, uintptr_t command)
{
	Window list[MAX_WINDOWS], *w = Read(list, hwnd);
	int i;
	for (i = w && command == GW_HWNDPREV ? (int)(w - list) - 1 : -1; i >= 0; i--)
		if (list[i].parent == w->parent)
			return list[i].hwnd;
	return 0;
}

intptr_t GetWindowRect(intptr_t hwnd, int32_t *rect)
{
	Window list[MAX_WINDOWS], *w = Read(list, hwnd);
	if (!w)
		return 0;
	memcpy(rect, w->rect, sizeof w->rect);
	return 1;
}

/* DraveZa places its own panels, which are Mono's windows and not in the list: nothing to do. */
intptr_t SetWindowPos(intptr_t hwnd, intptr_t insertAfter, intptr_t x, intptr_t y, intptr_t cx, intptr_t cy, uintptr_t flags)
{
	return 1;
}

/* The table's rectangle when the hook last looked, to tell a move. */
static struct {
	long table;
	intptr_t dashboard;
	int32_t rect[4];
} dashboards[MAX_WINDOWS];
static pthread_mutex_t dashboardLock = PTHREAD_MUTEX_INITIALIZER;

static int Dashboard(long table)
{
	int i;
	for (i = 0; i < MAX_WINDOWS - 1 && dashboards[i].table && dashboards[i].table != table; i++)
		;
	dashboards[i].table = table;
	return i;
}

/* The listed windows answer their text and the dashboard registration (lParam 0 unregisters); nothing else. */
intptr_t SendMessageTimeoutW(intptr_t hwnd, intptr_t message, intptr_t wParam, intptr_t lParam, uintptr_t flags, uintptr_t timeout, intptr_t *result)
{
	Window list[MAX_WINDOWS], *w = Read(list, hwnd);
	WCHAR text[TEXT_LENGTH];
	int i;
	if (!w)
		return 0;
	if (message == WM_GETTEXTLENGTH)
		*result = Widen(w->text, text, TEXT_LENGTH);
	else if (message == WM_GETTEXT)
		*result = Widen(w->text, (WCHAR *)lParam, (int)wParam);
	else if (message == RegisterWindowMessageW(u"WM_REGISTERDASHBOARD")) {
		pthread_mutex_lock(&dashboardLock);
		i = Dashboard(hwnd);
		dashboards[i].dashboard = lParam ? wParam : 0;
		memcpy(dashboards[i].rect, w->rect, sizeof w->rect);
		pthread_mutex_unlock(&dashboardLock);
	} else
		return 0;
	return 1;
}

/* PokerProSettings.dll */

/* Posts WM_DASHBOARDNOTIFICATION to the dashboard as Mono's X11 driver posts a message: a ClientMessage of type
 * _SWF_PostMessageAtom to the X window that the form's handle is, holding { window, message, wParam, lParam }. */
static void Notify(Display *display, intptr_t dashboard, long notification, long table)
{
	XEvent event;
	memset(&event, 0, sizeof event);
	event.xclient.type = ClientMessage;
	event.xclient.window = dashboard;
	event.xclient.message_type = XInternAtom(display, "_SWF_PostMessageAtom", False);
	event.xclient.format = 32;
	event.xclient.data.l[0] = dashboard;
	event.xclient.data.l[1] = RegisterWindowMessageW(u"WM_DASHBOARDNOTIFICATION");
	event.xclient.data.l[2] = notification;
	event.xclient.data.l[3] = table;
	XSendEvent(display, dashboard, False, 0, &event);
	XFlush(display);
}

/* The hook: each table with a dashboard registered tells it when its rectangle changes (WM_SOURCEPOSCHANGED) and when
 * its window is gone from the list (WM_DESTROYSOURCE, which ends the registration). */
static void *Hook(void *display)
{
	Window list[MAX_WINDOWS], *w;
	int i, count;
	for (;;) {
		usleep(HOOK_INTERVAL * 1000);
		if ((count = ReadWindows(list)) < 0)
			continue;
		pthread_mutex_lock(&dashboardLock);
		for (i = 0; i < MAX_WINDOWS; i++) {
			if (!dashboards[i].dashboard)
				continue;
			if (!(w = Find(list, count, dashboards[i].table))) {
				Notify(display, dashboards[i].dashboard, WM_DESTROYSOURCE, dashboards[i].table);
				dashboards[i].dashboard = 0;
			} else if (memcmp(w->rect, dashboards[i].rect, sizeof w->rect) != 0) {
				memcpy(dashboards[i].rect, w->rect, sizeof w->rect);
				Notify(display, dashboards[i].dashboard, WM_SOURCEPOSCHANGED, dashboards[i].table);
			}
		}
		pthread_mutex_unlock(&dashboardLock);
	}
	return NULL;
}

/* Starts the hook once, on its own connection to the X display; 0 when there is no display. */
int32_t InitializeHook(void)
{
	static pthread_t thread;
	static int started;
	Display *display;
	if (!started && (display = XOpenDisplay(NULL)))
		started = pthread_create(&thread, NULL, Hook, display) == 0;
	return started;
}

/* EventHandler.dll */

#define MAX_PROFILES 8
#define MAX_CAPTURES 64
#define DEFAULT_INTERVAL 500

typedef struct {
	intptr_t cookie, hwnd, lParam;
	int interval, profileCount;
	volatile int stop;
	char classes[MAX_PROFILES][64], last[MAX_PROFILES][TEXT_LENGTH];
	OutputCallback output;
	pthread_t thread;
} Capture;

static Capture *captures[MAX_CAPTURES];
static intptr_t lastCookie;

/* Each profile names a window class: the text of the table, or of its first descendant, of that class is reported
 * with the profile's index as source, at once and then whenever it changes. */
static void *Run(void *argument)
{
	Capture *c = argument;
	Window list[MAX_WINDOWS];
	WCHAR text[TEXT_LENGTH];
	int i, j, count, waited;
	while (!c->stop) {
		count = ReadWindows(list);
		for (i = 0; i < c->profileCount; i++)
			for (j = 0; j < count; j++)
				if ((list[j].hwnd == c->hwnd || IsDescendant(list, count, &list[j], c->hwnd)) && strcmp(list[j].className, c->classes[i]) == 0) {
					if (strcmp(list[j].text, c->last[i]) != 0) {
						strcpy(c->last[i], list[j].text);
						Widen(list[j].text, text, TEXT_LENGTH);
						c->output(text, i, c->lParam);
					}
					break;
				}
		for (waited = 0; waited < c->interval && !c->stop; waited += 50)
			usleep(50000);
	}
	return NULL;
}

/* Reads the capture profiles (<CaptureProfile WindowClass="..."/>) before it returns: the caller deletes the file. */
intptr_t BeginProcessing(const WCHAR *repositoryFilePath, intptr_t hwnd, intptr_t lParam, intptr_t captureInterval, OutputCallback output)
{
	char path[1024], profiles[65536], *p = profiles;
	size_t length;
	int i, slot;
	FILE *file;
	Capture *c;
	for (i = 0; repositoryFilePath[i] && i < (int)sizeof path - 1; i++) /* a temp file: ASCII */
		path[i] = (char)repositoryFilePath[i];
	path[i] = 0;
	for (slot = 0; slot < MAX_CAPTURES && captures[slot]; slot++)
		;
	if (slot == MAX_CAPTURES || !(file = fopen(path, "r")))
		return 0;
	length = fread(profiles, 1, sizeof profiles - 1, file);
	profiles[length] = 0;
	fclose(file);
	c = calloc(1, sizeof *c);
	while (c->profileCount < MAX_PROFILES && (p = strstr(p, "WindowClass=\"")) && sscanf(p, "WindowClass=\"%63[^\"]", c->classes[c->profileCount]) == 1)
		c->profileCount++, p++;
	c->cookie = ++lastCookie;
	c->hwnd = hwnd;
	c->lParam = lParam;
	c->interval = captureInterval > 0 ? (int)captureInterval : DEFAULT_INTERVAL;
	c->output = output;
	captures[slot] = c;
	pthread_create(&c->thread, NULL, Run, c);
	return c->cookie;
}

/* Stops the capture and waits for it, so no callback follows; an unknown cookie (0, or one stopped before) is ignored. */
intptr_t StopProcessing(intptr_t cookie)
{
	int slot;
	for (slot = 0; slot < MAX_CAPTURES; slot++)
		if (captures[slot] && captures[slot]->cookie == cookie) {
			captures[slot]->stop = 1;
			pthread_join(captures[slot]->thread, NULL);
			free(captures[slot]);
			captures[slot] = NULL;
			return 1;
		}
	return 0;
}

/* No overlay is drawn here: libgdiplus would take any handle given back for its own Graphics. */
intptr_t CreateOverlay(intptr_t hwnd)
{
	return 0;
}

intptr_t DestroyOverlay(intptr_t hdc)
{
	return 0;
}
