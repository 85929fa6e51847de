/*
 * Stand-in for the CPUID SDK's cpuidsdk.dll, built as cpuidsdk.dll.so so that SystemInfoBridge runs on Linux.
 * It is not the SDK: the SDK is a closed Windows library that reads the hardware through a kernel driver.
 * This file is written from the wrapper's calls only. Instead of the hardware, it reports the machine in a
 * text profile, read by the Init command from dllPath/dllFilename:
 *
 *   ID[:ARG...]=VALUE[,VALUE...]     # a line starting with # is a comment
 *
 * ID is the command id in decimal, the ARGs are the call's int arguments in order, and the VALUEs are the
 * call's ref/out values in parameter order or, for a call that has none, its result (a text as the last value
 * takes the rest of the line). With no line for a call: -1 for an int, -1.0 for a float, null for a text,
 * ref/out values left as they came, and 0 from the calls that return a status (1 when a line fills them).
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define MAX_ARGS 4

typedef struct { unsigned id; int nargs; int args[MAX_ARGS]; char *value; } answer;

/* The instance: each bridge's own profile path and the answers read from it. */
typedef struct { char *path; answer *answers; int count; } sdk;

static void drop(sdk *h)
{
    for (int i = 0; i < h->count; i++)
        free(h->answers[i].value);
    free(h->answers);
    h->answers = NULL;
    h->count = 0;
}

/* Reads the profile again; 0 when read, else the SDK's error code: 1 file not found, 4 invalid file. */
static int load(sdk *h)
{
    char line[4096];
    FILE *f = fopen(h->path, "r");

    drop(h);
    if (!f)
        return 1;
    while (fgets(line, sizeof line, f)) {
        answer a = { 0 };
        char *s = line, *e;

        line[strcspn(line, "\r\n")] = 0;
        if (*s == '#' || *s == 0)
            continue;
        a.id = (unsigned)strtoll(s, &e, 10);
        while (e != s && *e == ':' && a.nargs < MAX_ARGS) {
            s = e + 1;
            a.args[a.nargs++] = (int)strtol(s, &e, 10);
        }
        if (e == s || *e != '=') {
            fclose(f);
            drop(h);
            return 4;
        }
        a.value = strdup(e + 1);
        h->answers = realloc(h->answers, (h->count + 1) * sizeof(answer));
        h->answers[h->count++] = a;
    }
    fclose(f);
    return 0;
}

/* A BSTR that .NET's Marshal.FreeBSTR frees: the byte length just before the text, the block from sizeof(void*) before. */
static char *bstr(const char *s, size_t n)
{
    char *block = malloc(sizeof(void *) + n + 2);
    char *text = block + sizeof(void *);

    *(uint32_t *)(text - 4) = (uint32_t)n;
    memcpy(text, s, n);
    text[n] = text[n + 1] = 0;
    return text;
}

/* Fills out[] from the line for id and args, one value each kind: i int, f float, s text. 1 when a line is found. */
static int ask(sdk *h, unsigned id, int nargs, const int *args, const char *kinds, void **out)
{
    const char *v = NULL;

    for (int i = 0; i < h->count && !v; i++) {
        answer *a = &h->answers[i];
        if (a->id == id && a->nargs == nargs && !memcmp(a->args, args, nargs * sizeof(int)))
            v = a->value;
    }
    if (!v)
        return 0;
    for (; *kinds; kinds++, out++) {
        size_t n = kinds[1] ? strcspn(v, ",") : strlen(v);
        if (*kinds == 'i')
            *(int *)*out = (int)strtoll(v, NULL, 10);
        else if (*kinds == 'f')
            *(float *)*out = strtof(v, NULL);
        else
            *(char **)*out = bstr(v, n);
        v += n;
        if (*v == ',')
            v++;
    }
    return 1;
}

/* Each function below declares int a[] = {0, its int arguments}. */
#define ASK(id, kinds, ...) ask(h, id, sizeof a / sizeof *a - 1, a + 1, kinds, (void *[]){ __VA_ARGS__ })

/* The shapes of the wrapper's delegates: each defines one function f for one command id. */
#define RESULT(f, id, R, kind, none, params, ...) \
    static R f params { int a[] = { 0, __VA_ARGS__ }; R r = none; ASK(id, kind, &r); return r; }
#define I0(f, id) RESULT(f, id, int, "i", -1, (sdk *h))
#define I1(f, id) RESULT(f, id, int, "i", -1, (sdk *h, int x), x)
#define I2(f, id) RESULT(f, id, int, "i", -1, (sdk *h, int x, int y), x, y)
#define I3(f, id) RESULT(f, id, int, "i", -1, (sdk *h, int x, int y, int z), x, y, z)
#define F0(f, id) RESULT(f, id, float, "f", -1.0f, (sdk *h))
#define F1(f, id) RESULT(f, id, float, "f", -1.0f, (sdk *h, int x), x)
#define F2(f, id) RESULT(f, id, float, "f", -1.0f, (sdk *h, int x, int y), x, y)
#define F3(f, id) RESULT(f, id, float, "f", -1.0f, (sdk *h, int x, int y, int z), x, y, z)
#define T0(f, id) RESULT(f, id, char *, "s", NULL, (sdk *h))
#define T1(f, id) RESULT(f, id, char *, "s", NULL, (sdk *h, int x), x)
#define T2(f, id) RESULT(f, id, char *, "s", NULL, (sdk *h, int x, int y), x, y)

#define VERSION(f, id) static void f(sdk *h, int *v) { int a[] = { 0 }; ASK(id, "i", v); }
#define CACHE(f, id) \
    static void f(sdk *h, int p, int l, int t, int *x, int *y) { int a[] = { 0, p, l, t }; ASK(id, "ii", x, y); }
#define STATUS1(f, id) static int f(sdk *h, int i, int *x) { int a[] = { 0, i }; return ASK(id, "i", x); }
#define STATUS2(f, id) \
    static int f(sdk *h, int i, int *x, int *y) { int a[] = { 0, i }; return ASK(id, "ii", x, y); }
#define STATUS3(f, id) \
    static int f(sdk *h, int i, int *x, int *y, int *z) { int a[] = { 0, i }; return ASK(id, "iii", x, y, z); }
#define STATUS5(f, id) \
    static int f(sdk *h, int i, int *v, int *d, int *r, int *sv, int *sm) \
    { int a[] = { 0, i }; return ASK(id, "iiiii", v, d, r, sv, sm); }
#define PCIE(f, id) static void f(sdk *h, int *x, int *y) { int a[] = { 0 }; ASK(id, "ii", x, y); }
#define SLOTS(f, id) \
    static void f(sdk *h, int *n, int *u, int *m, int *s) { int a[] = { 0 }; ASK(id, "iiii", n, u, m, s); }
#define DEVICE(f, id) \
    static int f(sdk *h, int i, int *size, char **name) { int a[] = { 0, i }; return ASK(id, "is", size, name); }
#define PROFILE(f, id) \
    static void f(sdk *h, int i, int p, float *x, float *y, float *z) \
    { int a[] = { 0, i, p }; ASK(id, "fff", x, y, z); }
#define TIMINGS(f, id) \
    static void f(sdk *h, int i, int p, float *fr, float *cl, float *rcd, float *ras, float *rp, float *rc, float *v) \
    { int a[] = { 0, i, p }; ASK(id, "fffffff", fr, cl, rcd, ras, rp, rc, v); }
#define PROFILE_CL(f, id) \
    static void f(sdk *h, int i, int p, int c, float *x, float *y) { int a[] = { 0, i, p, c }; ASK(id, "ff", x, y); }
#define PROFILE_TIMING(f, id) \
    static void f(sdk *h, int i, int p, float *rcd, float *ras, float *rp, float *v, int *mf, float *mcl) \
    { int a[] = { 0, i, p }; ASK(id, "ffffif", rcd, ras, rp, v, mf, mcl); }
#define SENSOR(f, id) \
    static int f(sdk *h, int w, int s, int c, char **name, int *raw, float *v, float *min, float *max) \
    { int a[] = { 0, w, s, c }; return ASK(id, "sifff", name, raw, v, min, max); }

/* Every command the wrapper sends and that the profile answers, with its shape. */
#define COMMANDS(X) \
    X(VERSION, 321397588) X(I0, 1947362951) X(I1, 842334278) X(I1, 842334279) X(I1, 1879212151) X(I1, 907580488) \
    X(I2, 1669943385) X(I3, 92297075) X(T1, 540083825) X(T1, 1233289301) X(T1, 1078344065) X(T1, 20190228) \
    X(T1, 672471177) X(F1, 597129509) X(I2, 2169833777) X(F2, 54994264) X(F2, 310387329) X(F2, 542508580) \
    X(F0, 159716201) X(F1, 859246720) X(I1, 286282793) X(CACHE, 875829538) X(I1, 285308528) X(I1, 126191456) \
    X(I1, 2499871816) X(I1, 2552334617) X(I1, 156783461) X(I1, 2165507097) X(STATUS2, 2484496133) \
    X(STATUS2, 59200312) X(CACHE, 309355305) X(F1, 305665079) X(I0, 691283728) X(I0, 1645282181) \
    X(F0, 2416052372) X(I0, 2235794834) X(F0, 2214879574) X(I0, 2031683107) X(I0, 961763409) \
    X(I0, 1898518920) X(I0, 1426196611) X(I0, 2015986326) X(T0, 272713730) X(T0, 124938277) \
    X(T0, 1360216407) X(T0, 286732917) X(T0, 2248156969) X(T0, 890849625) X(PCIE, 1646617732) \
    X(SLOTS, 158632200) X(T0, 143066449) X(T0, 1963398533) X(T0, 391410181) X(T0, 1495749720) \
    X(T0, 1385666368) X(T0, 2288464692) X(T0, 872583783) X(T0, 1764267874) X(T0, 2199151897) \
    X(T0, 2419327888) X(T0, 1368473968) X(T0, 1502881025) X(T0, 1753692230) X(T0, 1897944148) \
    X(T0, 338036551) X(I0, 577337462) X(DEVICE, 2451665224) X(I0, 2509785193) X(I1, 1935016247) \
    X(I1, 395470194) X(T1, 537002514) X(I1, 1629751153) X(T1, 1720845362) X(T1, 1732347393) \
    X(T1, 2285916454) X(F1, 54088579) X(F1, 1107822179) X(F1, 671257091) X(F1, 2248282258) \
    X(STATUS2, 558311540) X(I1, 43193217) X(I1, 1935831299) X(I1, 1630036996) X(PROFILE, 420517153) \
    X(STATUS1, 1900359794) X(TIMINGS, 1232291687) X(STATUS1, 663168579) X(I2, 1081551113) \
    X(PROFILE_CL, 427237465) X(PROFILE_TIMING, 1982306436) X(STATUS3, 2168939301) X(I0, 556045461) \
    X(I1, 268793432) X(T1, 2458931719) X(T1, 912266373) X(I1, 1885422624) X(I1, 942691698) \
    X(T2, 1954546742) X(F3, 1477837652) X(F3, 2558760456) X(F1, 352724994) X(F2, 2304315700) \
    X(I1, 1193894025) X(I1, 2501321280) X(STATUS1, 1480814744) X(STATUS1, 628508208) \
    X(STATUS1, 1646617733) X(T0, 1077416834) X(T0, 70477703) X(STATUS2, 689520768) \
    X(STATUS5, 1090652313) X(I0, 1414558067) X(T1, 678528595) X(I1, 270092039) X(I1, 898012165) \
    X(I2, 1886667655) X(SENSOR, 56980841)

#define DEFINE(shape, id) shape(f##id, id##u)
COMMANDS(DEFINE)

static sdk *create(void)
{
    return calloc(1, sizeof(sdk));
}

static int init(sdk *h, const char *dir, const char *file, int flag, int *error, int *extended)
{
    (void)flag;
    free(h->path);
    h->path = malloc(strlen(dir) + strlen(file) + 2);
    sprintf(h->path, *dir ? "%s/%s" : "%s%s", dir, file);
    *error = load(h);
    if (*error == 1)
        *extended = 1;
    return *error == 0;
}

static void reload(sdk *h)
{
    if (h->path)
        load(h);
}

static void nothing(sdk *h)
{
    (void)h;
}

static float frequency(sdk *h, float fsb, float multiplier)
{
    (void)h;
    return fsb * multiplier;
}

static float sensor_value(sdk *h, int type, int *hwm, int *sensor)
{
    int a[] = { 0, type };
    float r = -1.0f;

    ASK(1419055688u, "iif", hwm, sensor, &r);
    return r;
}

static void set_refresh(sdk *h, int hwm, int delay)
{
    (void)h, (void)hwm, (void)delay;
}

static const struct { unsigned id; void *f; } table[] = {
#define ENTRY(shape, id) { id##u, (void *)f##id },
    COMMANDS(ENTRY)
    { 2203283495u, (void *)create }, { 638910872u, (void *)init }, { 2188604776u, (void *)reload },
    { 2264932400u, (void *)nothing }, { 1111689574u, (void *)drop }, { 151597352u, (void *)frequency },
    { 1419055688u, (void *)sensor_value }, { 606405481u, (void *)set_refresh },
};

void *QueryInterface(unsigned id)
{
    for (size_t i = 0; i < sizeof table / sizeof *table; i++)
        if (table[i].id == id)
            return table[i].f;
    return NULL;
}
