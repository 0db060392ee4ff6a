/*
 * Stand-in for the three kernel32 named-mutex calls of SyvaTor/src/Common/NativeMethods.cs
 * (CreateMutex, WaitForSingleObject, ReleaseMutex), which Mono on Linux lacks. SyvaTor.dll.config
 * maps them here. A name gives one mutex in the process, owned by one thread at a time and taken
 * again by the same thread (as a Windows mutex); a release by a thread that does not own it fails.
 */
#include <errno.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef struct named_mutex {
    char *name;
    pthread_mutex_t mutex;
    struct named_mutex *next;
} named_mutex;

static named_mutex *mutexes;
static pthread_mutex_t registry = PTHREAD_MUTEX_INITIALIZER;

static named_mutex *new_mutex(const char *name)
{
    pthread_mutexattr_t attr;
    named_mutex *m = calloc(1, sizeof(named_mutex));
    m->name = name ? strdup(name) : NULL;
    pthread_mutexattr_init(&attr);
    pthread_mutexattr_settype(&attr, PTHREAD_MUTEX_RECURSIVE);
    pthread_mutex_init(&m->mutex, &attr);
    pthread_mutexattr_destroy(&attr);
    return m;
}

void *CreateMutex(void *attributes, int initialOwner, const char *name)
{
    named_mutex *m = NULL;
    pthread_mutex_lock(&registry);
    if (name)
        for (m = mutexes; m && strcmp(m->name, name) != 0; m = m->next)
            ;
    if (!m) {
        m = new_mutex(name);
        if (name) {
            m->next = mutexes;
            mutexes = m;
        }
    }
    pthread_mutex_unlock(&registry);
    if (initialOwner)
        pthread_mutex_lock(&m->mutex);
    return m;
}

/* 0 (WAIT_OBJECT_0) when taken, 0x102 (WAIT_TIMEOUT) when not within the time, 0xFFFFFFFF for no mutex. */
unsigned int WaitForSingleObject(void *handle, unsigned int milliseconds)
{
    named_mutex *m = handle;
    struct timespec until;
    if (!m)
        return 0xFFFFFFFFu;
    if (milliseconds == 0xFFFFFFFFu)
        return pthread_mutex_lock(&m->mutex) == 0 ? 0 : 0xFFFFFFFFu;
    clock_gettime(CLOCK_REALTIME, &until);
    until.tv_sec += milliseconds / 1000;
    until.tv_nsec += (long)(milliseconds % 1000) * 1000000L;
    if (until.tv_nsec >= 1000000000L) {
        until.tv_sec++;
        until.tv_nsec -= 1000000000L;
    }
    switch (pthread_mutex_timedlock(&m->mutex, &until)) {
    case 0: return 0;
    case ETIMEDOUT: return 0x102;
    default: return 0xFFFFFFFFu;
    }
}

int ReleaseMutex(void *handle)
{
    named_mutex *m = handle;
    return m && pthread_mutex_unlock(&m->mutex) == 0;
}
