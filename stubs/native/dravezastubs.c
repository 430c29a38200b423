/*
 * Stand-in for the Windows calls of DraveZa (kernel32, user32, ...) and for the entry points of the product's
 * native DLLs (PokerProSettings.dll, EventHandler.dll, PokerStatistics.dll), which do not exist on Linux; the windows, the
 * capture and PokerProSettings.dll's hook are in windows.c.
 * DraveZa.exe.config maps those DLL names to this library (libdravezastubs.so) with <dllmap>.
 * Strings are UTF-16, as Mono marshals CharSet.Unicode; handles and IntPtr values are intptr_t.
 */
#include <stdint.h>
#include <string.h>
#include <stdlib.h>
#include <sys/utsname.h>

typedef uint16_t WCHAR;

/* kernel32 */

/* The product's DLLs are this library (see the dllmap), so every load succeeds with this library's handle. */
intptr_t LoadLibraryW(const WCHAR *fileName)
{
	static char module;
	return (intptr_t)&module;
}

typedef struct {
	int32_t dwOSVersionInfoSize, dwMajorVersion, dwMinorVersion, dwBuildNumber, dwPlatformId;
	WCHAR szCSDVersion[128];
	int16_t wServicePackMajor, wServicePackMinor, wSuiteMask;
	uint8_t wProductType, wReserved;
} OSVERSIONINFOEXW;

/* Reports the running kernel's version as the OS version (major.minor); the other fields stay as the caller set them. */
int32_t GetVersionExW(OSVERSIONINFOEXW *info)
{
	struct utsname name;
	char *next;
	if (uname(&name) != 0)
		return 0;
	info->dwMajorVersion = (int32_t)strtol(name.release, &next, 10);
	info->dwMinorVersion = *next == '.' ? (int32_t)strtol(next + 1, NULL, 10) : 0;
	return 1;
}

/* user32 */

#define MESSAGE_COUNT 64
#define MESSAGE_LENGTH 256
static WCHAR registeredMessages[MESSAGE_COUNT][MESSAGE_LENGTH];
static int registeredMessageCount;

static int wcs16cmp(const WCHAR *a, const WCHAR *b)
{
	while (*a && *a == *b)
		a++, b++;
	return *a - *b;
}

/* The same name always gives the same message id, in the range 0xC000-0xFFFF; 0 when the table is full. */
intptr_t RegisterWindowMessageW(const WCHAR *name)
{
	int i, length;
	for (i = 0; i < registeredMessageCount; i++)
		if (wcs16cmp(registeredMessages[i], name) == 0)
			return 0xC000 + i;
	for (length = 0; name[length]; length++)
		;
	if (registeredMessageCount == MESSAGE_COUNT || length >= MESSAGE_LENGTH)
		return 0;
	memcpy(registeredMessages[registeredMessageCount], name, length * sizeof(WCHAR));
	return 0xC000 + registeredMessageCount++;
}
