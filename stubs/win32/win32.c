/* Stand-in for the Windows API functions (kernel32, user32, gdi32, shell32, winmm) that the suite
   P/Invokes. Built by the build into libwin32.so and mapped in by <dllmap> in each calling assembly's
   .config. Only the functions the code calls, answered as Linux allows: window messages between
   processes have no delivery here ("no window" / 0). */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <stdint.h>

/* kernel32: the system locale: en-US */
unsigned int GetSystemDefaultLCID(void) { return 0x0409; }
unsigned int GetUserDefaultLCID(void) { return 0x0409; }
unsigned short GetSystemDefaultLangID(void) { return 0x0409; }

/* kernel32: a debug print goes to stderr (strings arrive as UTF-8 under Mono) */
void OutputDebugString(const char *text) { if (text) fprintf(stderr, "%s\n", text); }
void OutputDebugStringA(const char *text) { OutputDebugString(text); }
void OutputDebugStringW(const char *text) { OutputDebugString(text); }

/* user32: a beep that does nothing */
int MessageBeep(unsigned int type) { return 1; }
int Beep(unsigned int freq, unsigned int duration) { return 1; }

/* user32: no window of another process is found, and a message reaches none */
intptr_t FindWindow(const char *className, const char *windowName) { return 0; }
intptr_t FindWindowA(const char *className, const char *windowName) { return 0; }
intptr_t FindWindowW(const char *className, const char *windowName) { return 0; }
/* user32: registered messages: each distinct name its own id from 0xC000 on, the same name the same id */
static char *registeredNames[0x4000];
unsigned int RegisterWindowMessage(const char *name)
{
    unsigned int i;
    if (!name || !*name) return 0;
    for (i = 0; i < 0x4000 && registeredNames[i]; i++)
        if (strcmp(registeredNames[i], name) == 0) return 0xC000 + i;
    if (i == 0x4000 || !(registeredNames[i] = strdup(name))) return 0;
    return 0xC000 + i;
}
unsigned int RegisterWindowMessageA(const char *name) { return RegisterWindowMessage(name); }
unsigned int RegisterWindowMessageW(const char *name) { return RegisterWindowMessage(name); }
intptr_t SendMessage(intptr_t hwnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }
intptr_t SendMessageA(intptr_t hwnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }
intptr_t SendMessageW(intptr_t hwnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }
int PostMessage(intptr_t hwnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }
int PostMessageA(intptr_t hwnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }
int PostMessageW(intptr_t hwnd, unsigned int msg, intptr_t wParam, intptr_t lParam) { return 0; }
int SetForegroundWindow(intptr_t hwnd) { return 0; }
int OpenIcon(intptr_t hwnd) { return 0; }
int IsWindow(intptr_t hwnd) { return 0; }

/* gdi32: the screen is 96 DPI */
int GetDeviceCaps(intptr_t hdc, int index) { return (index == 88 || index == 90) ? 96 : 0; }

/* shell32: the shared documents folder (and every other asked for) lies under $HOME */
int SHGetFolderPath(intptr_t hwnd, int folder, intptr_t token, unsigned int flags, char *path)
{
    const char *home = getenv("HOME");
    snprintf(path, 260, "%s/Documents", home ? home : "/tmp");
    return 0;
}
int SHGetFolderPathA(intptr_t hwnd, int folder, intptr_t token, unsigned int flags, char *path) { return SHGetFolderPath(hwnd, folder, token, flags, path); }
int SHGetFolderPathW(intptr_t hwnd, int folder, intptr_t token, unsigned int flags, char *path) { return SHGetFolderPath(hwnd, folder, token, flags, path); }

/* user32: the desktop and its device context (ScenarioEditor asks the screen DPI at start) */
intptr_t GetDesktopWindow(void) { return 1; }
intptr_t GetWindowDC(intptr_t hwnd) { return 1; }
int ReleaseDC(intptr_t hwnd, intptr_t hdc) { return 1; }

/* shell32: ShellExecute starts 'file' (a managed .exe through mono) with 'params' as a command line
   (quotes as on Windows, read by /bin/sh) in 'directory', and does not wait. Above 32: started;
   2: file not found. (ScenarioEditor starts the trend editor and the handler editor this way.) */
#include <unistd.h>
#include <strings.h>
#include <sys/wait.h>
unsigned int ShellExecute(intptr_t hwnd, const char *op, const char *file, const char *params, const char *dir, unsigned int show)
{
    char path[4096], cmd[16384];
    size_t n;
    pid_t pid;
    if (!file) return 2;
    snprintf(path, sizeof path, "%s", file[0] == '"' ? file + 1 : file);
    n = strlen(path);
    if (n && path[n - 1] == '"') path[--n] = 0;
    if (access(path, F_OK) != 0) return 2;
    snprintf(cmd, sizeof cmd, "exec %s'%s' %s", (n > 4 && strcasecmp(path + n - 4, ".exe") == 0) ? "mono " : "",
             path, params ? params : "");
    pid = fork();
    if (pid < 0) return 0;
    if (pid == 0) {
        /* a grandchild runs the program, so that nobody has to wait for it */
        if (fork() == 0) {
            setsid();
            if (dir && *dir && chdir(dir) != 0) _exit(127);
            execl("/bin/sh", "sh", "-c", cmd, (char *)0);
            _exit(127);
        }
        _exit(0);
    }
    waitpid(pid, NULL, 0);
    return 42;
}
unsigned int ShellExecuteA(intptr_t hwnd, const char *op, const char *file, const char *params, const char *dir, unsigned int show) { return ShellExecute(hwnd, op, file, params, dir, show); }
unsigned int ShellExecuteW(intptr_t hwnd, const char *op, const char *file, const char *params, const char *dir, unsigned int show) { return ShellExecute(hwnd, op, file, params, dir, show); }
