/* Stand-in for the licensing toolkit's native state: the toolkit state INI file DATA/KLicensing.ini, section [KLC],
   shared with the managed toolkit stand-in (stubs/Licensing). Private-profile rules: names match without regard to case. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define KLC_DIR "/usr/share/Galtarix/Vrs"
#define KLC_FILE KLC_DIR "/KLicensing.ini"
#define KLC_SECTION "KLC"

static char *klc_trim(char *s)
{
	char *e;
	while (*s == ' ' || *s == '\t') s++;
	e = s + strlen(s);
	while (e > s && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r')) *--e = 0;
	return s;
}

/* 1 when the line is [section] */
static int klc_is_section(const char *line, const char *section)
{
	char buf[512], *s, *close;
	snprintf(buf, sizeof buf, "%s", line);
	s = klc_trim(buf);
	if (*s != '[') return 0;
	close = strchr(s, ']');
	if (close) *close = 0;
	return strcasecmp(klc_trim(s + 1), section) == 0;
}

/* the first character of the line that is not a blank (0 for a blank line) */
static char klc_first(const char *line)
{
	while (*line == ' ' || *line == '\t' || *line == '\r') line++;
	return *line;
}

/* 1 when the line is key=... */
static int klc_is_key(const char *line, const char *key)
{
	char buf[512], *s, *eq;
	snprintf(buf, sizeof buf, "%s", line);
	s = klc_trim(buf);
	eq = strchr(s, '=');
	if (*s == ';' || !eq) return 0;
	*eq = 0;
	return strcasecmp(klc_trim(s), key) == 0;
}

/* Writes key=value into [KLC]; with only_if_absent an existing key is kept. Creates the folders and the file. */
static void klc_write(const char *key, const char *value, int only_if_absent)
{
	char *lines[1024], buf[512];
	int n = 0, i, start = -1, end, found = -1, last;
	FILE *f = fopen(KLC_FILE, "r");
	while (f && n < 1023 && fgets(buf, sizeof buf, f))
	{
		buf[strcspn(buf, "\r\n")] = 0;
		lines[n++] = strdup(buf);
	}
	if (f) fclose(f);
	for (i = 0; i < n && start < 0; i++)
		if (klc_is_section(lines[i], KLC_SECTION)) start = i + 1;
	if (start < 0)
	{
		lines[n++] = strdup("[" KLC_SECTION "]");
		start = end = n;
	}
	else
	{
		for (end = start; end < n && klc_first(lines[end]) != '['; end++)
			if (found < 0 && klc_is_key(lines[end], key)) found = end;
	}
	snprintf(buf, sizeof buf, "%s=%s", key, value);
	if (found >= 0 && !only_if_absent)
	{
		free(lines[found]);
		lines[found] = strdup(buf);
	}
	else if (found < 0 && n < 1024)
	{
		for (last = end; last > start && klc_first(lines[last - 1]) == 0; last--)
			;
		memmove(&lines[last + 1], &lines[last], (n - last) * sizeof(char *));
		lines[last] = strdup(buf);
		n++;
	}
	mkdir("/usr/share/Galtarix", 0755);
	mkdir(KLC_DIR, 0755);
	f = fopen(KLC_FILE, "w");
	for (i = 0; i < n; i++)
	{
		if (f) fprintf(f, "%s\r\n", lines[i]);
		free(lines[i]);
	}
	if (f) fclose(f);
}
