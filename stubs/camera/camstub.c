/* Stand-in for the webcams (a device: these machines have none, and OpenCV on Linux has no
 * DirectShow). Mono maps OpenCvSharpExtern's videoio_VideoCapture_new3 and the two read calls
 * here (see OpenCvSharp.dll.config). Camera n is the n-th video file, in ordinal name order, of
 * the folder named by WEBCAM_DIR (default: "webcams" beside this library), the same list that
 * the DirectShowLib stand-in shows. It is opened through the real videoio_VideoCapture_new2;
 * reads are paced to the clip's frame rate and start again at its end, as a camera keeps
 * delivering. The DirectShowLib stand-in lists the cameras through camstub_device_name, so this
 * library is loaded before any OpenCV call; it then loads OpenCV with RTLD_DEEPBIND, so that
 * OpenCV's bundled libjpeg is not mixed up with the system one that libgdiplus loaded first. */
#define _GNU_SOURCE
#include <dirent.h>
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

typedef int (*new2_fn)(const char *, int, void **);
typedef int (*read_fn)(void *, void *, int *);
typedef int (*set_fn)(void *, int, double, int *);
typedef int (*get_fn)(void *, int, double *);

static void *real;
static char here[4096];

static void *sym(const char *name)
{
    if (!real) {
        Dl_info info;
        dladdr((void *)sym, &info);
        snprintf(here, sizeof here, "%s", info.dli_fname);
        char *slash = strrchr(here, '/');
        if (slash) slash[1] = 0; else here[0] = 0;
        char path[4200];
        snprintf(path, sizeof path, "%slibOpenCvSharpExtern.so", here);
        real = dlopen(path, RTLD_NOW | RTLD_DEEPBIND);
        if (!real) { fprintf(stderr, "camstub: %s\n", dlerror()); return NULL; }
    }
    return dlsym(real, name);
}

static int is_video(const char *n)
{
    size_t l = strlen(n);
    return l > 4 && (strcmp(n + l - 4, ".avi") == 0 || strcmp(n + l - 4, ".mp4") == 0);
}

static int by_name(const struct dirent **a, const struct dirent **b)
{
    return strcmp((*a)->d_name, (*b)->d_name);
}

static int only_videos(const struct dirent *d) { return is_video(d->d_name); }

/* The program opens no OpenCV window, so OpenCV gets no UI backend: Cv2.WaitKey would otherwise
 * start GTK on a camera thread, and GTK's exit-time clean-up then crashes the process. */
__attribute__((constructor)) static void load_opencv(void)
{
    setenv("OPENCV_UI_BACKEND", "NONE", 0);
    sym("videoio_VideoCapture_new2");
}

/* Writes the file name of camera n into buf; returns 0 when there is no camera n. */
int camstub_device_name(int device, char *buf, int len)
{
    char dir[4200];
    const char *env = getenv("WEBCAM_DIR");
    if (env && *env) snprintf(dir, sizeof dir, "%s", env);
    else snprintf(dir, sizeof dir, "%swebcams", here);
    struct dirent **list;
    int n = scandir(dir, &list, only_videos, by_name), found = 0;
    for (int i = 0; i < n; i++) {
        if (i == device) { snprintf(buf, len, "%s/%s", dir, list[i]->d_name); found = 1; }
        free(list[i]);
    }
    if (n > 0) free(list);
    return found;
}

int videoio_VideoCapture_new3(int device, int apiPreference, void **returnValue)
{
    char file[8400] = "";
    camstub_device_name(device, file, sizeof file);
    /* No such camera: an empty name gives a capture that is not opened (width 0). */
    return ((new2_fn)sym("videoio_VideoCapture_new2"))(file, 0, returnValue);
}

#define SLOTS 64
static struct { void *cap; double next; } pace[SLOTS];

static double now(void)
{
    struct timespec ts;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    return ts.tv_sec + ts.tv_nsec / 1e9;
}

static int paced_read(const char *name, void *obj, void *image, int *returnValue)
{
    double fps = 0;
    ((get_fn)sym("videoio_VideoCapture_get"))(obj, 5 /* CAP_PROP_FPS */, &fps);
    if (fps <= 0 || fps > 120) fps = 6;
    int s, free_slot = -1;
    for (s = 0; s < SLOTS && pace[s].cap != obj; s++)
        if (free_slot < 0 && (pace[s].cap == NULL || now() - pace[s].next > 60)) free_slot = s;
    if (s == SLOTS) { s = free_slot < 0 ? 0 : free_slot; pace[s].cap = obj; pace[s].next = now(); }
    double wait = pace[s].next - now();
    if (wait > 0) {
        struct timespec ts = { (time_t)wait, (long)((wait - (time_t)wait) * 1e9) };
        nanosleep(&ts, NULL);
    }
    pace[s].next = (wait > -1 ? pace[s].next : now()) + 1 / fps;
    int status = ((read_fn)sym(name))(obj, image, returnValue);
    if (status == 0 && !*returnValue) {
        int ok;
        ((set_fn)sym("videoio_VideoCapture_set"))(obj, 1 /* CAP_PROP_POS_FRAMES */, 0, &ok);
        status = ((read_fn)sym(name))(obj, image, returnValue);
    }
    return status;
}

int stub_read_Mat(void *obj, void *image, int *returnValue)
{
    return paced_read("videoio_VideoCapture_read_Mat", obj, image, returnValue);
}

int stub_read_OutputArray(void *obj, void *image, int *returnValue)
{
    return paced_read("videoio_VideoCapture_read_OutputArray", obj, image, returnValue);
}
