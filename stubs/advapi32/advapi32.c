/*
 * Stand-in for the four advapi32.dll registry functions that Alvovio.VELMERIX.Web.Common's
 * Win32RegApi imports, over Mono's own registry files as Microsoft.Win32.Registry writes them:
 * HKEY_LOCAL_MACHINE is the folder LocalMachine under $MONO_REGISTRY_PATH (else /etc/mono/registry),
 * each key a folder of its lower-case name, its values in the key's values.xml. Built as
 * libwinadvapi32.so beside that assembly, whose .dll.config maps "advapi32.dll" to it. An open key
 * is the path of its folder; strings cross as UTF-16, and each function returns the Win32 code.
 */
#include <glib.h>
#include <string.h>
#include <uchar.h>
#include <unistd.h>

#define ERROR_SUCCESS 0
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_DATA 13
#define ERROR_BAD_NETPATH 53
#define ERROR_MORE_DATA 234
#define HKEY_LOCAL_MACHINE ((HKEY)(gintptr)(gint32)0x80000002)

typedef guintptr HKEY;

static gchar *utf8(const char16_t *text)
{
    return text ? g_utf16_to_utf8((const gunichar2 *)text, -1, NULL, NULL, NULL) : g_strdup("");
}

/* A new copy of the folder of an open key, or of HKEY_LOCAL_MACHINE; NULL for no key. */
static gchar *folder(HKEY key)
{
    const gchar *store = g_getenv("MONO_REGISTRY_PATH");
    if (key == HKEY_LOCAL_MACHINE)
        return g_build_filename(store ? store : "/etc/mono/registry", "LocalMachine", NULL);
    return key ? g_strdup((const gchar *)key) : NULL;
}

/* Only this machine's registry can be reached, under its own name, NULL or "". */
int RegConnectRegistryW(const char16_t *machine, HKEY hive, HKEY *result)
{
    gchar *name = utf8(machine);
    const gchar *bare = name + strspn(name, "\\");
    gchar host[256] = "";
    gsize hostLength;
    gboolean local;
    gethostname(host, sizeof host - 1);
    hostLength = strcspn(host, ".");
    local = !*bare || !g_ascii_strcasecmp(bare, host) || (strlen(bare) == hostLength && !g_ascii_strncasecmp(bare, host, hostLength));
    g_free(name);
    *result = 0;
    if (!local)
        return ERROR_BAD_NETPATH;
    if (hive != HKEY_LOCAL_MACHINE)
        return ERROR_INVALID_HANDLE;
    *result = (HKEY)folder(hive);
    return ERROR_SUCCESS;
}

int RegOpenKeyExW(HKEY parent, const char16_t *subKey, unsigned int options, int sam, HKEY *result)
{
    gchar *base = folder(parent);
    gchar *name = utf8(subKey);
    gchar *lower = g_utf8_strdown(name, -1);
    gchar *path = base ? g_build_filename(base, g_strdelimit(lower, "\\", '/'), NULL) : NULL;
    int code = !path ? ERROR_INVALID_HANDLE : g_file_test(path, G_FILE_TEST_IS_DIR) ? ERROR_SUCCESS : ERROR_FILE_NOT_FOUND;
    g_free(base);
    g_free(name);
    g_free(lower);
    *result = code == ERROR_SUCCESS ? (HKEY)path : 0;
    if (code != ERROR_SUCCESS)
        g_free(path);
    return code;
}

int RegCloseKey(HKEY key)
{
    if (!key)
        return ERROR_INVALID_HANDLE;
    if (key != HKEY_LOCAL_MACHINE)
        g_free((gchar *)key);
    return ERROR_SUCCESS;
}

/* What values.xml holds of the value asked for: its type and its texts (one per <string> of a string-array). */
typedef struct
{
    gchar *name;
    gboolean inside;
    gchar *type;
    GPtrArray *texts;
} Search;

static void onStart(GMarkupParseContext *context, const gchar *element, const gchar **names, const gchar **values, gpointer data, GError **error)
{
    Search *search = data;
    if (!strcmp(element, "value") && !search->type)
    {
        const gchar *name = "", *type = "";
        gchar *folded;
        for (; *names; names++, values++)
        {
            if (!strcmp(*names, "name"))
                name = *values;
            else if (!strcmp(*names, "type"))
                type = *values;
        }
        folded = g_utf8_casefold(name, -1);
        if (!strcmp(folded, search->name))
        {
            search->inside = TRUE;
            search->type = g_strdup(type);
        }
        g_free(folded);
    }
    if (search->inside)
        g_ptr_array_add(search->texts, g_string_new(""));
}

static void onEnd(GMarkupParseContext *context, const gchar *element, gpointer data, GError **error)
{
    Search *search = data;
    if (!strcmp(element, "value"))
        search->inside = FALSE;
}

static void onText(GMarkupParseContext *context, const gchar *text, gsize length, gpointer data, GError **error)
{
    Search *search = data;
    if (search->inside)
        g_string_append_len(g_ptr_array_index(search->texts, search->texts->len - 1), text, length);
}

static void dropText(gpointer text)
{
    g_string_free(text, TRUE);
}

static void append16(GByteArray *bytes, const gchar *text)
{
    glong count;
    gunichar2 *wide = g_utf8_to_utf16(text, -1, NULL, &count, NULL);
    g_byte_array_append(bytes, (const guint8 *)wide, (count + 1) * sizeof(gunichar2));
    g_free(wide);
}

int RegQueryValueExW(HKEY key, const char16_t *valueName, int reserved, unsigned int *type, void *data, unsigned int *size)
{
    static const GMarkupParser parser = { onStart, onEnd, onText, NULL, NULL };
    gchar *path = folder(key);
    gchar *file = path ? g_build_filename(path, "values.xml", NULL) : NULL;
    gchar *xml = NULL, *name = utf8(valueName);
    gsize length;
    Search search = { g_utf8_casefold(name, -1), FALSE, NULL, g_ptr_array_new_with_free_func(dropText) };
    GByteArray *bytes = g_byte_array_new();
    unsigned int kind = 0;
    int code = ERROR_SUCCESS;
    if (!path)
        code = ERROR_INVALID_HANDLE;
    else if (g_file_get_contents(file, &xml, &length, NULL))
    {
        GMarkupParseContext *context = g_markup_parse_context_new(&parser, 0, &search, NULL);
        g_markup_parse_context_parse(context, xml, length, NULL);
        g_markup_parse_context_free(context);
    }
    if (code == ERROR_SUCCESS && !search.type)
        code = ERROR_FILE_NOT_FOUND;
    else if (code == ERROR_SUCCESS)
    {
        const gchar *first = ((GString *)g_ptr_array_index(search.texts, 0))->str;
        if (!strcmp(search.type, "string") || !strcmp(search.type, "expand"))
        {
            kind = strcmp(search.type, "string") ? 2 : 1;    /* REG_EXPAND_SZ, REG_SZ */
            append16(bytes, first);
        }
        else if (!strcmp(search.type, "string-array"))
        {
            guint i;
            kind = 7;                                         /* REG_MULTI_SZ */
            for (i = 1; i < search.texts->len; i++)
                append16(bytes, ((GString *)g_ptr_array_index(search.texts, i))->str);
            append16(bytes, "");
        }
        else if (!strcmp(search.type, "int"))
        {
            gint32 number = (gint32)g_ascii_strtoll(first, NULL, 10);
            kind = 4;                                         /* REG_DWORD */
            g_byte_array_append(bytes, (const guint8 *)&number, sizeof number);
        }
        else if (!strcmp(search.type, "qword"))
        {
            gint64 number = g_ascii_strtoll(first, NULL, 10);
            kind = 11;                                        /* REG_QWORD */
            g_byte_array_append(bytes, (const guint8 *)&number, sizeof number);
        }
        else if (!strcmp(search.type, "bytearray"))
        {
            gsize count;
            guchar *binary = g_base64_decode(first, &count);
            kind = 3;                                         /* REG_BINARY */
            g_byte_array_append(bytes, binary, count);
            g_free(binary);
        }
        else
            code = ERROR_INVALID_DATA;
    }
    if (code == ERROR_SUCCESS)
    {
        if (type)
            *type = kind;
        if (data && *size < bytes->len)
            code = ERROR_MORE_DATA;
        else if (data)
            memcpy(data, bytes->data, bytes->len);
        *size = bytes->len;
    }
    g_byte_array_free(bytes, TRUE);
    g_ptr_array_free(search.texts, TRUE);
    g_free(search.type);
    g_free(search.name);
    g_free(name);
    g_free(xml);
    g_free(file);
    g_free(path);
    return code;
}
