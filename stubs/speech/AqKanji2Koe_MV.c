// Stand-in for the speech engine's text-to-reading converter (AqKanji2Koe_MV.dll), with only the
// functions the program imports (CVc2.cs). Create opens the dictionary folder it is given; the
// reading Convert returns is the input text itself.
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

// The program joins the path with '\' and hands the address of a 16-bit err.
void *AqKanji2Koe_Create(const char *pathDic, short *pErr)
{
    struct stat st;
    char *path = strdup(pathDic), *c;
    for (c = path; *c; c++)
        if (*c == '\\') *c = '/';
    int found = stat(path, &st) == 0 && S_ISDIR(st.st_mode);
    free(path);
    if (!found)
    {
        *pErr = 1;
        return NULL;
    }
    return malloc(1);
}

void AqKanji2Koe_Release(void *inst)
{
    free(inst);
}

// Copies kanji into koe (len bytes); returns 0, or 1 without an instance.
int AqKanji2Koe_Convert(void *inst, const char *kanji, char *koe, int len)
{
    if (inst == NULL) return 1;
    size_t n = strlen(kanji);
    if (n > (size_t)len - 1) n = len - 1;
    memcpy(koe, kanji, n);
    koe[n] = 0;
    return 0;
}
