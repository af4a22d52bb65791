/* Stand-in for the two Windows kernel32 INI-file functions that TDBOperate imports
   (GetPrivateProfileString, WritePrivateProfileString), for Mono on Linux.
   Paths may use '\' as Windows does; it is read as '/'. Sections and keys match without case. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <ctype.h>

static char *unix_path(const char *p)
{
    char *s = strdup(p ? p : ""), *c;
    for (c = s; *c; c++) if (*c == '\\') *c = '/';
    return s;
}

static char *trim(char *s)
{
    char *e;
    while (isspace((unsigned char)*s)) s++;
    e = s + strlen(s);
    while (e > s && isspace((unsigned char)e[-1])) *--e = '\0';
    return s;
}

static char *read_all(const char *path)
{
    FILE *f = fopen(path, "rb");
    long n;
    char *buf;
    if (!f) return NULL;
    fseek(f, 0, SEEK_END); n = ftell(f); fseek(f, 0, SEEK_SET);
    buf = malloc(n + 1);
    n = (long)fread(buf, 1, n, f);
    buf[n] = '\0';
    fclose(f);
    return buf;
}

/* Is this line "[section]"? Returns the section name in place, or NULL. */
static char *section_of(char *line)
{
    char *t = trim(line), *e;
    if (*t != '[' || !(e = strchr(t, ']'))) return NULL;
    *e = '\0';
    return trim(t + 1);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char *path = unix_path(file), *text = read_all(path), *line, *save = NULL;
    const char *found = def ? def : "";
    char *value = NULL;
    int in = 0, n;
    free(path);
    if (text && section && key) {
        for (line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save)) {
            char copy[4096], *name, *eq;
            strncpy(copy, line, sizeof copy - 1); copy[sizeof copy - 1] = '\0';
            if ((name = section_of(copy))) { in = strcasecmp(name, section) == 0; continue; }
            if (!in || !(eq = strchr(line, '='))) continue;
            *eq = '\0';
            if (strcasecmp(trim(line), key) == 0) { value = trim(eq + 1); break; }
        }
    }
    if (value) found = value;
    if (size <= 0) { free(text); return 0; }
    n = (int)strlen(found);
    if (n > size - 1) n = size - 1;
    memcpy(ret, found, n);
    ret[n] = '\0';
    free(text);
    return n;
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char *path = unix_path(file), *text = read_all(path), *line, *save = NULL;
    FILE *out;
    int in = 0, done = 0, seen = 0;
    if (!section) { free(path); free(text); return 0; }
    out = fopen(path, "wb");
    free(path);
    if (!out) { free(text); return 0; }
    if (text) {
        for (line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save)) {
            char copy[4096], *name, *eq;
            strncpy(copy, line, sizeof copy - 1); copy[sizeof copy - 1] = '\0';
            if ((name = section_of(copy))) {
                if (in && !done && key && val) { fprintf(out, "%s=%s\r\n", key, val); done = 1; }
                in = strcasecmp(name, section) == 0;
                seen |= in;
                if (in && !key) continue;          /* a NULL key deletes the section */
                fprintf(out, "%s\r\n", line);
                continue;
            }
            if (in && !key) continue;
            strncpy(copy, line, sizeof copy - 1);
            if (in && (eq = strchr(copy, '='))) {
                *eq = '\0';
                if (strcasecmp(trim(copy), key) == 0) {
                    if (val && !done) { fprintf(out, "%s=%s\r\n", key, val); done = 1; }
                    continue;                        /* a NULL value deletes the key */
                }
            }
            fprintf(out, "%s\r\n", line);
        }
    }
    if (key && val && !done) {
        if (!in) fprintf(out, "[%s]\r\n", section);
        fprintf(out, "%s=%s\r\n", key, val);
    }
    fclose(out);
    free(text);
    (void)seen;
    return 1;
}
