/* Stand-in for AQi.exe, the workstation program the quick starter keeps running.
 * It reports how it was started (to standard output and to AQi-stand-in.log beside it) and runs
 * until it is stopped. "-StopAll" stops every other running AQi.exe and then ends. */
#include <dirent.h>
#include <libgen.h>
#include <limits.h>
#include <signal.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

static char logPath[PATH_MAX];

static void report(const char *what)
{
    FILE *log = fopen(logPath, "a");
    printf("AQi stand-in %d: %s\n", (int)getpid(), what);
    fflush(stdout);
    if (log) {
        fprintf(log, "AQi stand-in %d: %s\n", (int)getpid(), what);
        fclose(log);
    }
}

static void stopped(int signal)
{
    report("stopped");
    _exit(0);
}

int main(int argc, char **argv)
{
    char self[PATH_MAX] = "", line[4096] = "started with:";
    ssize_t n = readlink("/proc/self/exe", self, sizeof self - 1);
    self[n > 0 ? n : 0] = 0;
    snprintf(logPath, sizeof logPath, "%s/AQi-stand-in.log", dirname(strdup(self)));
    for (int i = 1; i < argc; i++)
        snprintf(line + strlen(line), sizeof line - strlen(line), " %s", argv[i]);
    report(line);

    if (argc > 1 && strcmp(argv[1], "-StopAll") == 0) {
        DIR *proc = opendir("/proc");
        struct dirent *entry;
        while ((entry = readdir(proc)) != NULL) {
            int pid = atoi(entry->d_name);
            char path[64], exe[PATH_MAX];
            snprintf(path, sizeof path, "/proc/%d/exe", pid);
            n = pid > 0 && pid != getpid() ? readlink(path, exe, sizeof exe - 1) : -1;
            if (n > 0 && (exe[n] = 0, strcmp(exe, self) == 0))
                kill(pid, SIGTERM);
        }
        closedir(proc);
        return 0;
    }

    signal(SIGTERM, stopped);
    for (;;)
        pause();
}
