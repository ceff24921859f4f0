/*
 * Stand-in for the host application's native bridge FeaturesBridge.DLL, which belongs to the host
 * and is not rebuilt. It exports only the functions that DTMAwareness calls, and keeps the host's
 * data in files of the current directory:
 *   FeaturesBridge.cfg     key=value lines: Server=server,factpath,campaignpath and
 *                          Fact.<name>=<value>
 *   CompanyPreference.xml  the company preference (DTMPref XML)
 * Returned strings are malloc'd, as the .NET runtime frees them; an absent value is "".
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define CONFIG_FILE "FeaturesBridge.cfg"
#define PREFERENCE_FILE "CompanyPreference.xml"

static char *copy(const char *text, size_t length)
{
    char *result = malloc(length + 1);
    memcpy(result, text, length);
    result[length] = '\0';
    return result;
}

/* The value of the first line "<prefix><name>=" in the configuration file, or "". */
static char *config_value(const char *prefix, const char *name)
{
    char line[4096];
    size_t prefix_length = strlen(prefix), name_length = strlen(name);
    FILE *file = fopen(CONFIG_FILE, "r");
    if (file == NULL)
        return copy("", 0);
    while (fgets(line, sizeof line, file) != NULL)
    {
        if (strncmp(line, prefix, prefix_length) == 0
            && strncmp(line + prefix_length, name, name_length) == 0
            && line[prefix_length + name_length] == '=')
        {
            char *value = line + prefix_length + name_length + 1;
            fclose(file);
            return copy(value, strcspn(value, "\r\n"));
        }
    }
    fclose(file);
    return copy("", 0);
}

char *GetOCDableDTMServerConfiguration(void)
{
    return config_value("Server", "");
}

char *GetFactValueForDTM(const char *factName)
{
    return config_value("Fact.", factName);
}

char *GetCompanyPreference(void)
{
    long length;
    char *result;
    FILE *file = fopen(PREFERENCE_FILE, "rb");
    if (file == NULL)
        return copy("", 0);
    fseek(file, 0, SEEK_END);
    length = ftell(file);
    fseek(file, 0, SEEK_SET);
    result = malloc(length + 1);
    length = (long)fread(result, 1, length, file);
    result[length] = '\0';
    fclose(file);
    return result;
}

void SetCompanyPreference(const char *pref)
{
    FILE *file = fopen(PREFERENCE_FILE, "wb");
    if (file == NULL)
        return;
    fputs(pref, file);
    fclose(file);
}
