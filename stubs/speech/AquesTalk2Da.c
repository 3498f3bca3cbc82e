// Stand-in for the speech engine's player (AquesTalk2Da.dll), with only the functions the program
// imports (SelectSoundForm.cs). Nothing is sounded: playing returns at once and nothing is ever
// playing.
static int player;

void *AquesTalk2Da_Create(void)
{
    return &player;
}

void AquesTalk2Da_Release(void *hMe)
{
}

int AquesTalk2Da_Play(void *hMe, const char *koe, int iSpeed, void *phontDat, void *hwnd, unsigned msg, unsigned dwUser)
{
    return 0;
}

void AquesTalk2Da_Stop(void *hMe)
{
}

int AquesTalk2Da_IsPlay(void *hMe)
{
    return 0;
}

int AquesTalk2Da_PlaySync(const char *koe, int iSpeed, void *phontDat)
{
    return 0;
}
