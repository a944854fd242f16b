/*
 * What CAModule.c and RequestModule.c share: the certificate library's native modules, over
 * OpenSSL (CAModule.cs declares their exports). Strings arrive as UTF-16 (an empty string
 * counts as none, and a path's backslashes become slashes); a returned string is malloc'd. Messages
 * go to the callback given to RegisterLogCallback, up to its level, else errors go to stderr. The
 * configuration is OpenSSL's, as CAClient's OpenSSLConfig writes it; keys are written as PKCS#1
 * PEM, encrypted with AES-256-CBC when a password is given.
 */
#include <iconv.h>
#include <stdarg.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <uchar.h>
#include <openssl/conf.h>
#include <openssl/err.h>
#include <openssl/evp.h>
#include <openssl/pem.h>
#include <openssl/x509v3.h>

/* LogMessageLevels */
enum { LOG_ERROR = 1, LOG_WARN, LOG_MESG, LOG_VERBOSE };

typedef void (*LogCallback)(int level, const char16_t *message, const char16_t *file, int line);

static LogCallback log_callback;
static int log_level;

void RegisterLogCallback(int level, LogCallback callback)
{
    log_level = level;
    log_callback = callback;
}

static char *convert(const char *to, const char *from, const char *in, size_t length)
{
    size_t size = length * 2;
    char *text = (char *)in, *out = calloc(size + 2, 1), *next = out;
    iconv_t cd = iconv_open(to, from);
    if (cd == (iconv_t)-1 || iconv(cd, &text, &length, &next, &size) == (size_t)-1)
    {
        free(out);
        out = NULL;
    }
    if (cd != (iconv_t)-1)
        iconv_close(cd);
    return out;
}

static char *utf8(const char16_t *s)
{
    size_t n = 0;
    while (s != NULL && s[n] != 0)
        n++;
    return n == 0 ? NULL : convert("UTF-8", "UTF-16LE", (const char *)s, n * 2);
}

static char16_t *utf16(const char *s)
{
    return (char16_t *)convert("UTF-16LE", "UTF-8", s, strlen(s));
}

static char *fix_path(char *path)
{
    char *c;
    for (c = path; c != NULL && *c != 0; c++)
        if (*c == '\\')
            *c = '/';
    return path;
}

static char *path(const char16_t *s)
{
    return fix_path(utf8(s));
}

#define LOG(level, ...) log_message(level, __FILE__, __LINE__, __VA_ARGS__)
#define STR(s) ((s) != NULL ? (s) : "")

/* An error message ends with OpenSSL's errors. */
static void log_message(int level, const char *file, int line, const char *format, ...)
{
    char text[2048];
    unsigned long error;
    size_t n;
    va_list args;
    if (level > (log_callback != NULL ? log_level : LOG_WARN))
        return;
    va_start(args, format);
    vsnprintf(text, sizeof text, format, args);
    va_end(args);
    while (level == LOG_ERROR && (error = ERR_get_error()) != 0 && (n = strlen(text)) < sizeof text - 2)
    {
        strcpy(text + n, ": ");
        ERR_error_string_n(error, text + n + 2, sizeof text - n - 2);
    }
    if (log_callback == NULL)
    {
        fprintf(stderr, "%s (%s:%d)\n", text, file, line);
        return;
    }
    char16_t *message = utf16(text), *source = utf16(file);
    log_callback(level, message, source, line);
    free(message);
    free(source);
}

static CONF *load_config(const char *file)
{
    long line = 0;
    CONF *conf = NCONF_new(NULL);
    if (file != NULL && NCONF_load(conf, file, &line) > 0)
        return conf;
    LOG(LOG_ERROR, "Cannot read the configuration %s (line %ld)", STR(file), line);
    NCONF_free(conf);
    return NULL;
}

/* A path of the configuration (section NULL: the default one); NULL when absent. */
static char *conf_path(CONF *conf, const char *section, const char *name)
{
    char *value = conf != NULL ? NCONF_get_string(conf, section, name) : NULL;
    ERR_clear_error();
    return value != NULL ? fix_path(strdup(value)) : NULL;
}

/* The given path, else the configuration's. */
static char *or_conf(char *given, CONF *conf, const char *section, const char *name)
{
    return given != NULL ? given : conf_path(conf, section, name);
}

static long conf_number(CONF *conf, const char *section, const char *name, long fallback)
{
    long value;
    if (NCONF_get_number_e(conf, section, name, &value))
        return value;
    ERR_clear_error();
    return fallback;
}

/* sig_alg is a SignatureAlgorithmType name (sha256RSA), else the section's default_md. */
static const EVP_MD *digest(const char *sig_alg, CONF *conf, const char *section)
{
    char name[32] = "";
    const EVP_MD *md;
    const char *fallback = NCONF_get_string(conf, section, "default_md");
    ERR_clear_error();
    strncpy(name, sig_alg != NULL ? sig_alg : STR(fallback), sizeof name - 1);
    name[strcspn(name, "R")] = 0;
    md = EVP_get_digestbyname(name);
    if (md == NULL)
        LOG(LOG_ERROR, "Unknown signature algorithm %s", name);
    return md;
}

/* The password of an encrypted PEM; none gives an empty one, never a prompt. */
static int password_cb(char *buf, int size, int rwflag, void *password)
{
    int n = password != NULL ? (int)strlen(password) : 0;
    if (n > size)
        n = size;
    memcpy(buf, STR(password), n);
    return n;
}

/* Creates the folders above path, readable by its owner only. */
static void make_parent(const char *path)
{
    char *folder = strdup(path), *c;
    for (c = strchr(folder + 1, '/'); c != NULL; c = strchr(c + 1, '/'))
    {
        *c = 0;
        mkdir(folder, 0700);
        *c = '/';
    }
    free(folder);
}

static BIO *create_file(const char *path)
{
    BIO *bio = NULL;
    if (path != NULL)
    {
        make_parent(path);
        bio = BIO_new_file(path, "wb");
    }
    if (bio == NULL)
        LOG(LOG_ERROR, "Cannot write %s", STR(path));
    return bio;
}

static BIO *open_file(const char *path, const char *what)
{
    BIO *bio = path != NULL ? BIO_new_file(path, "rb") : NULL;
    if (bio == NULL)
        LOG(LOG_ERROR, "Cannot open the %s %s", what, STR(path));
    return bio;
}

/* name is the PEM type, such as PEM_STRING_X509. */
static int write_pem(const char *path, i2d_of_void *i2d, const char *name, void *x)
{
    BIO *bio = create_file(path);
    int ok = bio != NULL && PEM_ASN1_write_bio(i2d, name, bio, x, NULL, NULL, 0, NULL, NULL);
    BIO_free(bio);
    return ok;
}

static int write_key(const char *path, EVP_PKEY *key, const char *password)
{
    BIO *bio = create_file(path);
    int ok = bio != NULL && PEM_write_bio_PrivateKey_traditional(bio, key, password != NULL ? EVP_aes_256_cbc() : NULL,
                                                                 (unsigned char *)password, password != NULL ? strlen(password) : 0, NULL, NULL);
    BIO_free(bio);
    chmod(path, 0600);
    if (!ok)
        LOG(LOG_ERROR, "Cannot write the private key %s", STR(path));
    return ok;
}

static EVP_PKEY *read_key(const char *path, const char *password)
{
    BIO *bio = open_file(path, "private key");
    EVP_PKEY *key = bio != NULL ? PEM_read_bio_PrivateKey(bio, NULL, password_cb, (void *)password) : NULL;
    if (bio != NULL && key == NULL)
        LOG(LOG_ERROR, "Cannot read the private key %s", path);
    BIO_free(bio);
    return key;
}

static X509 *read_cert(const char *path)
{
    BIO *bio = open_file(path, "certificate");
    X509 *cert = bio != NULL ? PEM_read_bio_X509(bio, NULL, NULL, NULL) : NULL;
    if (bio != NULL && cert == NULL)
        LOG(LOG_ERROR, "Cannot read the certificate %s", path);
    BIO_free(bio);
    return cert;
}
