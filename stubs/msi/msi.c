/*
 * Stand-in for Windows Installer's msi.dll: the functions that Win32.Msi.Query declares and
 * ZENLELIX.Core.MsiQuery reaches, with MsiOpenDatabaseW and MsiCloseHandle, doing the work with
 * Debian's libmsi (msitools). Built as libwinmsi.so beside Win32.dll, whose Win32.dll.config maps
 * "msi.dll" to it. A handle is a small number naming a libmsi object (the lowest free number is
 * given first); strings cross as UTF-16, and each function returns the Win32 error code.
 */
#include <libmsi.h>
#include <string.h>
#include <uchar.h>

#define ERROR_SUCCESS 0
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_FUNCTION_FAILED 1627
#define ERROR_INVALID_DATATYPE 1804

typedef unsigned int UINT;
typedef guintptr MSIHANDLE;

/* The Win32 code of each LibmsiResultError, in the order of that enum. */
static const UINT codes[] = { 0, 5, 6, 8, 13, 14, 87, 110, 120, 234, 1168, 1246, 1608, 1615, 1616,
                              1627, 1628, 1629, 1804 };

/* Handle n names objects->pdata[n - 1]; a closed handle's slot is NULL. */
static GPtrArray *objects;

static UINT fail(GError *error)
{
    UINT code = ERROR_FUNCTION_FAILED;
    if (error && error->domain == LIBMSI_RESULT_ERROR && error->code >= 0 && error->code < (int)G_N_ELEMENTS(codes))
        code = codes[error->code];
    g_clear_error(&error);
    return code;
}

static UINT put(gpointer object, MSIHANDLE *handle)
{
    guint i = 0;
    if (!objects)
        objects = g_ptr_array_new();
    while (i < objects->len && objects->pdata[i])
        i++;
    if (i == objects->len)
        g_ptr_array_add(objects, object);
    else
        objects->pdata[i] = object;
    *handle = i + 1;
    return ERROR_SUCCESS;
}

static gpointer get(MSIHANDLE handle, GType type)
{
    gpointer object = objects && handle - 1 < objects->len ? objects->pdata[handle - 1] : NULL;
    return object && G_TYPE_CHECK_INSTANCE_TYPE(object, type) ? object : NULL;
}

static gchar *utf8(const char16_t *text)
{
    return g_utf16_to_utf8((const gunichar2 *)text, -1, NULL, NULL, NULL);
}

UINT MsiCloseHandle(MSIHANDLE handle)
{
    gpointer object = get(handle, G_TYPE_OBJECT);
    if (!object)
        return ERROR_INVALID_HANDLE;
    objects->pdata[handle - 1] = NULL;
    g_object_unref(object);
    return ERROR_SUCCESS;
}

/* Only MSIDBOPEN_READONLY (0) is served: the stand-in exports nothing that writes a database. */
UINT MsiOpenDatabaseW(const char16_t *path, int persist, MSIHANDLE *database)
{
    GError *error = NULL;
    gchar *file;
    LibmsiDatabase *db;
    if (persist != 0)
        return ERROR_INVALID_PARAMETER;
    file = utf8(path);
    db = libmsi_database_new(file, LIBMSI_DB_FLAGS_READONLY, NULL, &error);
    g_free(file);
    return db ? put(db, database) : fail(error);
}

/* The stand-in opens no installation session, and for any other handle the answer is 0. */
MSIHANDLE MsiGetActiveDatabase(MSIHANDLE install)
{
    return 0;
}

UINT MsiDatabaseOpenViewW(MSIHANDLE database, const char16_t *query, MSIHANDLE *view)
{
    GError *error = NULL;
    LibmsiDatabase *db = get(database, LIBMSI_TYPE_DATABASE);
    gchar *sql;
    LibmsiQuery *q;
    if (!db)
        return ERROR_INVALID_HANDLE;
    sql = utf8(query);
    q = libmsi_query_new(db, sql, &error);
    g_free(sql);
    return q ? put(q, view) : fail(error);
}

UINT MsiViewExecute(MSIHANDLE view, MSIHANDLE record)
{
    GError *error = NULL;
    LibmsiQuery *q = get(view, LIBMSI_TYPE_QUERY);
    LibmsiRecord *params = record ? get(record, LIBMSI_TYPE_RECORD) : NULL;
    if (!q || (record && !params))
        return ERROR_INVALID_HANDLE;
    return libmsi_query_execute(q, params, &error) ? ERROR_SUCCESS : fail(error);
}

UINT MsiViewFetch(MSIHANDLE view, MSIHANDLE *record)
{
    GError *error = NULL;
    LibmsiQuery *q = get(view, LIBMSI_TYPE_QUERY);
    LibmsiRecord *row;
    if (!q)
        return ERROR_INVALID_HANDLE;
    row = libmsi_query_fetch(q, &error);
    if (row)
        return put(row, record);
    return error ? fail(error) : ERROR_NO_MORE_ITEMS;
}

UINT MsiViewGetColumnInfo(MSIHANDLE view, int info, MSIHANDLE *record)
{
    GError *error = NULL;
    LibmsiQuery *q = get(view, LIBMSI_TYPE_QUERY);
    LibmsiRecord *columns;
    if (!q)
        return ERROR_INVALID_HANDLE;
    columns = libmsi_query_get_column_info(q, info, &error);
    return columns ? put(columns, record) : fail(error);
}

UINT MsiRecordGetFieldCount(MSIHANDLE record)
{
    LibmsiRecord *rec = get(record, LIBMSI_TYPE_RECORD);
    return rec ? libmsi_record_get_field_count(rec) : (UINT)-1;
}

/* A null field reads as ""; a stream field is no string. */
UINT MsiRecordGetStringW(MSIHANDLE record, UINT field, char16_t *buffer, UINT *length)
{
    LibmsiRecord *rec = get(record, LIBMSI_TYPE_RECORD);
    GInputStream *stream;
    gchar *value;
    gunichar2 *text;
    glong count;
    UINT result = ERROR_SUCCESS;
    if (!rec)
        return ERROR_INVALID_HANDLE;
    stream = libmsi_record_get_stream(rec, field);
    if (stream)
    {
        g_object_unref(stream);
        result = ERROR_INVALID_DATATYPE;
    }
    value = stream || libmsi_record_is_null(rec, field) ? g_strdup("") : libmsi_record_get_string(rec, field);
    text = g_utf8_to_utf16(value, -1, NULL, &count, NULL);
    if (buffer && *length > 0)
    {
        glong n = MIN(count, (glong)*length - 1);
        memcpy(buffer, text, n * sizeof(char16_t));
        buffer[n] = 0;
    }
    if (buffer && count >= (glong)*length && result == ERROR_SUCCESS)
        result = ERROR_MORE_DATA;
    *length = count;
    g_free(text);
    g_free(value);
    return result;
}

/* Bytes of a stream field; characters of any other field's text (an integer's too); 0 for a null one. */
UINT MsiRecordDataSize(MSIHANDLE record, UINT field)
{
    LibmsiRecord *rec = get(record, LIBMSI_TYPE_RECORD);
    GInputStream *stream;
    UINT size = 0;
    if (!rec || libmsi_record_is_null(rec, field))
        return 0;
    stream = libmsi_record_get_stream(rec, field);
    if (stream)
    {
        if (g_seekable_seek(G_SEEKABLE(stream), 0, G_SEEK_END, NULL, NULL))
            size = g_seekable_tell(G_SEEKABLE(stream));
        g_object_unref(stream);
    }
    else
    {
        gchar *value = libmsi_record_get_string(rec, field);
        size = g_utf8_strlen(value, -1);
        g_free(value);
    }
    return size;
}

/* Each call goes on from where the last read of that field of that record stopped. */
UINT MsiRecordReadStream(MSIHANDLE record, UINT field, char *buffer, UINT *size)
{
    GError *error = NULL;
    LibmsiRecord *rec = get(record, LIBMSI_TYPE_RECORD);
    gchar key[24];
    GInputStream *stream;
    gsize read = 0;
    if (!rec)
        return ERROR_INVALID_HANDLE;
    g_snprintf(key, sizeof key, "stream%u", field);
    stream = g_object_get_data(G_OBJECT(rec), key);
    if (!stream)
    {
        stream = libmsi_record_get_stream(rec, field);
        if (!stream)
            return ERROR_INVALID_DATATYPE;
        g_object_set_data_full(G_OBJECT(rec), key, stream, g_object_unref);
    }
    if (!g_input_stream_read_all(stream, buffer, *size, &read, NULL, &error))
        return fail(error);
    *size = read;
    return ERROR_SUCCESS;
}
