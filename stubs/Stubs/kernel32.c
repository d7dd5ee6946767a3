/* Stand-in for Kernel32's clock calls under Mono: SetSystemTime keeps the time it is given,
   GetSystemTime gives it back (the machine's UTC time before any set). The machine's clock
   is never changed. */
#include <sys/time.h>
#include <time.h>

typedef struct
{
    unsigned short wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds;
} SYSTEMTIME;

static SYSTEMTIME kept;
static int isSet = 0;

int SetSystemTime(const SYSTEMTIME *t)
{
    kept = *t;
    isSet = 1;
    return 1;
}

void GetSystemTime(SYSTEMTIME *t)
{
    struct timeval tv;
    struct tm u;
    if (isSet)
    {
        *t = kept;
        return;
    }
    gettimeofday(&tv, 0);
    gmtime_r(&tv.tv_sec, &u);
    t->wYear = u.tm_year + 1900;
    t->wMonth = u.tm_mon + 1;
    t->wDayOfWeek = u.tm_wday;
    t->wDay = u.tm_mday;
    t->wHour = u.tm_hour;
    t->wMinute = u.tm_min;
    t->wSecond = u.tm_sec;
    t->wMilliseconds = tv.tv_usec / 1000;
}
