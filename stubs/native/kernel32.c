/*
 * Stand-in for kernel32's private-profile calls that IniFile.cs makes (GetPrivateProfileString,
 * WritePrivateProfileString, WritePrivateProfileSection), built as libkernel32.so so that Mono
 * finds it beside Deep.exe. The settings stay a plain INI text file: "[section]" headers and
 * "key=value" lines, section and key names matched without regard to case.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

typedef struct {
    char **lines;
    int count;
} Ini;

static void ini_add(Ini *ini, int at, const char *text)
{
    ini->lines = realloc(ini->lines, sizeof(char *) * (ini->count + 1));
    memmove(ini->lines + at + 1, ini->lines + at, sizeof(char *) * (ini->count - at));
    ini->lines[at] = strdup(text);
    ini->count++;
}

static void ini_remove(Ini *ini, int at, int n)
{
    for (int i = at; i < at + n; i++) free(ini->lines[i]);
    memmove(ini->lines + at, ini->lines + at + n, sizeof(char *) * (ini->count - at - n));
    ini->count -= n;
}

static void ini_read(const char *path, Ini *ini)
{
    char line[4096];
    FILE *f = fopen(path, "r");
    ini->lines = NULL;
    ini->count = 0;
    if (!f) return;
    while (fgets(line, sizeof line, f)) {
        line[strcspn(line, "\r\n")] = 0;
        ini_add(ini, ini->count, line);
    }
    fclose(f);
}

static int ini_write(const char *path, Ini *ini)
{
    FILE *f = fopen(path, "w");
    if (f) {
        for (int i = 0; i < ini->count; i++) fprintf(f, "%s\n", ini->lines[i]);
        fclose(f);
    }
    ini_remove(ini, 0, ini->count);
    free(ini->lines);
    return f != NULL;
}

/* Copies the text between start and end without the spaces around it. */
static void trimmed(const char *start, const char *end, char *out, size_t size)
{
    while (start < end && isspace((unsigned char)*start)) start++;
    while (end > start && isspace((unsigned char)end[-1])) end--;
    size_t n = (size_t)(end - start) < size - 1 ? (size_t)(end - start) : size - 1;
    memcpy(out, start, n);
    out[n] = 0;
}

/* Gives the section name of a "[name]" line in name, or returns 0 for any other line. */
static int section_name(const char *line, char *name, size_t size)
{
    const char *open = strchr(line, '['), *close = strrchr(line, ']');
    char before[8];
    if (!open || !close || close < open) return 0;
    trimmed(line, open, before, sizeof before);
    if (before[0]) return 0;
    trimmed(open + 1, close, name, size);
    return 1;
}

/* Gives the key of a "key=value" line in key and returns its value, or NULL for any other line. */
static const char *key_value(const char *line, char *key, size_t size)
{
    const char *equals = strchr(line, '=');
    char name[8];
    if (!equals || section_name(line, name, sizeof name)) return NULL;
    trimmed(line, equals, key, size);
    return equals + 1;
}

/* The index of the section's header, or -1; *end is where the section's lines end. */
static int find_section(Ini *ini, const char *section, int *end)
{
    char name[1024];
    int start = -1;
    for (int i = 0; i < ini->count; i++) {
        if (!section_name(ini->lines[i], name, sizeof name)) continue;
        if (start >= 0) {
            *end = i;
            return start;
        }
        if (strcasecmp(name, section) == 0) start = i;
    }
    *end = ini->count;
    return start;
}

static int find_key(Ini *ini, int start, int end, const char *key)
{
    char name[1024];
    for (int i = start + 1; i < end; i++)
        if (key_value(ini->lines[i], name, sizeof name) && strcasecmp(name, key) == 0) return i;
    return -1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *buffer, int size, const char *path)
{
    Ini ini;
    char name[1024], value[4096];
    int end, count = 0;
    if (size <= 0) return 0;
    ini_read(path, &ini);
    int start = find_section(&ini, section, &end);
    if (key == NULL) {
        /* Every key of the section, each ended by a NUL, the list ended by a second NUL. */
        for (int i = start + 1; start >= 0 && i < end; i++) {
            if (!key_value(ini.lines[i], name, sizeof name)) continue;
            int n = (int)strlen(name);
            if (count + n + 2 > size) {
                /* Truncated as Windows does: the last two characters are NULs. */
                memcpy(buffer + count, name, size - 2 - count);
                count = size - 2;
                buffer[count + 1] = 0;
                break;
            }
            memcpy(buffer + count, name, n + 1);
            count += n + 1;
        }
        buffer[count] = 0;
    } else {
        int line = start >= 0 ? find_key(&ini, start, end, key) : -1;
        if (line >= 0) {
            const char *raw = key_value(ini.lines[line], name, sizeof name);
            trimmed(raw, raw + strlen(raw), value, sizeof value);
        } else {
            snprintf(value, sizeof value, "%s", def ? def : "");
        }
        count = (int)strlen(value) < size - 1 ? (int)strlen(value) : size - 1;
        memcpy(buffer, value, count);
        buffer[count] = 0;
    }
    ini_remove(&ini, 0, ini.count);
    free(ini.lines);
    return count;
}

int WritePrivateProfileString(const char *section, const char *key, const char *value, const char *path)
{
    Ini ini;
    int end;
    char *line;
    ini_read(path, &ini);
    int start = find_section(&ini, section, &end);
    if (start < 0 && value == NULL) return ini_write(path, &ini);
    if (start < 0) {
        if (ini.count > 0 && ini.lines[ini.count - 1][0]) ini_add(&ini, ini.count, "");
        line = malloc(strlen(section) + 3);
        sprintf(line, "[%s]", section);
        ini_add(&ini, ini.count, line);
        free(line);
        start = ini.count - 1;
        end = ini.count;
    }
    int at = find_key(&ini, start, end, key);
    if (at >= 0) ini_remove(&ini, at, 1);
    if (value != NULL) {
        if (at < 0) {
            /* A new key goes after the section's last line that is not blank. */
            at = end;
            while (at - 1 > start && !ini.lines[at - 1][0]) at--;
        }
        line = malloc(strlen(key) + strlen(value) + 2);
        sprintf(line, "%s=%s", key, value);
        ini_add(&ini, at, line);
        free(line);
    }
    return ini_write(path, &ini);
}

/* Only the form IniFile.DeleteSection uses: with keys NULL the whole section is deleted. */
int WritePrivateProfileSection(const char *section, const char *keys, const char *path)
{
    Ini ini;
    int end;
    ini_read(path, &ini);
    int start = find_section(&ini, section, &end);
    if (start >= 0 && keys == NULL) ini_remove(&ini, start, end - start);
    return ini_write(path, &ini);
}
