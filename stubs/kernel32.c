/* Stand-in for Windows' kernel32, for Linux: only the two INI calls that
   INIFileUtil imports, handing the INI work to GLib's GKeyFile. */
#include <glib.h>
#include <string.h>

static gchar *unix_path(const char *filePath)
{
    gchar *path = g_strdup(filePath);
    g_strdelimit(path, "\\", '/');
    return path;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *retVal, int size, const char *filePath)
{
    gchar *path = unix_path(filePath);
    GKeyFile *file = g_key_file_new();
    gchar *value = NULL;
    if (g_key_file_load_from_file(file, path, G_KEY_FILE_NONE, NULL))
        value = g_key_file_get_value(file, section, key, NULL);
    g_strlcpy(retVal, value ? value : def, size);
    g_free(value);
    g_key_file_free(file);
    g_free(path);
    return strlen(retVal);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val,
                               const char *filePath)
{
    gchar *path = unix_path(filePath);
    GKeyFile *file = g_key_file_new();
    GError *error = NULL;
    long ok = 0;
    if (g_key_file_load_from_file(file, path, G_KEY_FILE_KEEP_COMMENTS, &error)
        || g_error_matches(error, G_FILE_ERROR, G_FILE_ERROR_NOENT))
    {
        g_key_file_set_value(file, section, key, val);
        ok = g_key_file_save_to_file(file, path, NULL);
    }
    g_clear_error(&error);
    g_key_file_free(file);
    g_free(path);
    return ok;
}
