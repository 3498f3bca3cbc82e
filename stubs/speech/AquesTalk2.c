// Stand-in for the speech engine's synthesiser (AquesTalk2.dll), with only the functions the
// program imports (SelectSoundForm.cs). Synthe returns a 16-bit mono 44.1 kHz WAV file image in
// memory: a square tone of 0.1 s per character of the reading at speed 100 (speed 200 halves it),
// each character with its own pitch. The voice data is not used.
#include <stdlib.h>

static void put(unsigned char *p, unsigned v, int bytes)
{
    for (int i = 0; i < bytes; i++) p[i] = (unsigned char)(v >> (8 * i));
}

// Returns the WAV and its byte count in *pSize; an empty reading gives NULL (error code in *pSize).
unsigned char *AquesTalk2_Synthe(const char *koe, int iSpeed, int *pSize, void *phontDat)
{
    const unsigned char *c;
    unsigned chars = 0;
    for (c = (const unsigned char *)koe; *c; c++)
        if ((*c & 0xC0) != 0x80) chars++;   // UTF-8 lead bytes
    if (chars == 0)
    {
        *pSize = 1;
        return NULL;
    }
    unsigned per = 4410 * 100 / iSpeed, n = chars * per, data = 2 * n;
    unsigned char *w = malloc(44 + data);
    put(w, 0x46464952, 4);         // "RIFF"
    put(w + 4, 36 + data, 4);
    put(w + 8, 0x45564157, 4);     // "WAVE"
    put(w + 12, 0x20746d66, 4);    // "fmt "
    put(w + 16, 16, 4);
    put(w + 20, 1, 2);             // PCM
    put(w + 22, 1, 2);             // mono
    put(w + 24, 44100, 4);
    put(w + 28, 44100 * 2, 4);
    put(w + 32, 2, 2);
    put(w + 34, 16, 2);
    put(w + 36, 0x61746164, 4);    // "data"
    put(w + 40, data, 4);
    unsigned i = 0;
    for (c = (const unsigned char *)koe; *c; c++)
    {
        if ((c[1] & 0xC0) == 0x80) continue;   // to the last byte of the character
        unsigned period = 40 + *c % 40;
        for (unsigned j = 0; j < per; j++, i++)
            put(w + 44 + 2 * i, (j % period < period / 2) ? 8000 : (unsigned)-8000, 2);
    }
    *pSize = (int)(44 + data);
    return w;
}

void AquesTalk2_FreeWave(unsigned char *wav)
{
    free(wav);
}
