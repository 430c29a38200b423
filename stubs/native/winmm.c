/*
 * Stand-in for winmm.dll's PlaySoundW, with which DraveZa plays its sound files (the Play button of the
 * sound preferences, the game events at a table). There is no sound device here: it notes the file it is
 * asked to play, a line in the file that the environment variable DRAVEZA_SOUNDS names (if set), checks
 * that it is a WAVE file and plays nothing. DraveZa.exe.config maps winmm.dll to this library (libdravezastubs.so).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef uint16_t WCHAR;

#define SND_FILENAME 0x00020000

/* TRUE when sound names a readable RIFF WAVE file, or is NULL (which stops the sounds playing: none). */
int32_t PlaySoundW(const WCHAR *sound, intptr_t module, int32_t flags)
{
	static const unsigned char lead[] = { 0, 0xC0, 0xE0, 0xF0 };
	char path[4096], header[12];
	size_t n = 0;
	FILE *file;
	int isWave;

	if (sound == NULL)
		return 1;
	if (!(flags & SND_FILENAME))
		return 0;
	/* The UTF-16 path as UTF-8. */
	for (; *sound != 0 && n < sizeof path - 4; sound++)
	{
		uint32_t c = *sound;
		if (c >= 0xD800 && c < 0xDC00 && sound[1] >= 0xDC00 && sound[1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (*++sound - 0xDC00);
		if (c < 0x80)
			path[n++] = (char)c;
		else
		{
			int extra = c < 0x800 ? 1 : c < 0x10000 ? 2 : 3;
			path[n++] = (char)(lead[extra] | (c >> (6 * extra)));
			for (; extra > 0; extra--)
				path[n++] = (char)(0x80 | ((c >> (6 * (extra - 1))) & 0x3F));
		}
	}
	path[n] = 0;

	if (getenv("DRAVEZA_SOUNDS") && (file = fopen(getenv("DRAVEZA_SOUNDS"), "a")) != NULL)
	{
		fprintf(file, "%s\n", path);
		fclose(file);
	}
	file = fopen(path, "rb");
	if (file == NULL)
		return 0;
	isWave = fread(header, 1, sizeof header, file) == sizeof header && memcmp(header, "RIFF", 4) == 0 && memcmp(header + 8, "WAVE", 4) == 0;
	fclose(file);
	return isWave;
}
