/*
 * Stand-in for the projector-and-camera device library (libDlsApi.so).
 * The real device and its library can't be had here. This stand-in keeps one device, number 1,
 * in memory: it projects the prepared frames and "captures" each one as the camera sees it,
 * the frame scaled to the camera's size and its grey values mapped to the camera's range.
 * Camera 2 is online only while the environment variable DLS_STUB_CAMERAS is 2.
 */
#include <stdlib.h>
#include <string.h>

/* DlsImport.Result: OK and NOT_ONLINE; the other statuses are the stand-in's own. */
enum { DLS_STATUS_OK = 0, DLS_STATUS_NOT_ONLINE = 1,
       STUB_NOT_ALLOCATED = 100, STUB_BAD_VALUE, STUB_NOT_PREPARED, STUB_NOT_STARTED, STUB_BUFFER_TOO_SMALL };

/* DlsImport.DlsControlCodes */
enum { DLS_MINIMUM_FRAME_TIME, DLS_MINIMUM_EXPOSURE_TIME, DLS_MAXIMUM_SENSOR_GAIN, DLS_LED_BRIGHTNESS,
       DLS_SENSOR_GAIN, DLS_SENSOR2_GAIN, DLS_EXPOSURE_TIME, DLS_MAXIMUM_SENSOR_PIXEL_VALUE,
       DLS_MAXIMUM_SENSOR2_PIXEL_VALUE };

typedef struct { int Width, Height, Stride; } tDlsFrameInfo;

enum { MIN_FRAME_TIME = 33333, MIN_EXPOSURE_TIME = 100, MAX_GAIN = 480, MAX_PIXEL = 1023, MAX_PIXEL2 = 4095 };
static const tDlsFrameInfo projector = { 1280, 800, 1280 }, camera = { 640, 512, 640 }, camera2 = { 480, 360, 480 };

static struct {
    int allocated, led, gain, gain2, exposure;
    unsigned char *frames;
    int frameCount, continuous, started, gets;
} dev;

static int camera2Online(void)
{
    const char *cameras = getenv("DLS_STUB_CAMERAS");
    return cameras != NULL && strcmp(cameras, "2") == 0;
}

static int checkDevice(int device)
{
    return (device == 1 && dev.allocated) ? DLS_STATUS_OK : STUB_NOT_ALLOCATED;
}

int DlsAlloc(int a, int b, unsigned int **Handles)
{
    dev.allocated = 1;
    return DLS_STATUS_OK;
}

int DlsFree(int device)
{
    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    free(dev.frames);
    memset(&dev, 0, sizeof dev);
    return DLS_STATUS_OK;
}

int DlsInquire(int device, int code, int *value)
{
    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    switch (code) {
    case DLS_MINIMUM_FRAME_TIME: *value = MIN_FRAME_TIME; break;
    case DLS_MINIMUM_EXPOSURE_TIME: *value = MIN_EXPOSURE_TIME; break;
    case DLS_MAXIMUM_SENSOR_GAIN: *value = MAX_GAIN; break;
    case DLS_MAXIMUM_SENSOR_PIXEL_VALUE: *value = MAX_PIXEL; break;
    case DLS_MAXIMUM_SENSOR2_PIXEL_VALUE:
        if (!camera2Online()) return DLS_STATUS_NOT_ONLINE;
        *value = MAX_PIXEL2;
        break;
    default: return STUB_BAD_VALUE;
    }
    return DLS_STATUS_OK;
}

int DlsControl(int device, int code, int *value)
{
    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    switch (code) {
    case DLS_LED_BRIGHTNESS:
        if (*value < 0 || *value > 100) return STUB_BAD_VALUE;
        dev.led = *value;
        break;
    case DLS_SENSOR_GAIN:
        if (*value < 0 || *value > MAX_GAIN) return STUB_BAD_VALUE;
        dev.gain = *value;
        break;
    case DLS_SENSOR2_GAIN:
        if (!camera2Online()) return DLS_STATUS_NOT_ONLINE;
        if (*value < 0 || *value > MAX_GAIN) return STUB_BAD_VALUE;
        dev.gain2 = *value;
        break;
    case DLS_EXPOSURE_TIME:
        if (*value < MIN_EXPOSURE_TIME) return STUB_BAD_VALUE;
        dev.exposure = *value;
        break;
    default: return STUB_BAD_VALUE;
    }
    return DLS_STATUS_OK;
}

static int imageInfo(int device, const tDlsFrameInfo *source, tDlsFrameInfo *info)
{
    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    *info = *source;
    return DLS_STATUS_OK;
}

int DlsInquire_ProjectorImageInfo(int device, tDlsFrameInfo *info) { return imageInfo(device, &projector, info); }
int DlsInquire_SensorImageInfo(int device, tDlsFrameInfo *info) { return imageInfo(device, &camera, info); }

int DlsInquire_Sensor2ImageInfo(int device, tDlsFrameInfo *info)
{
    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    if (!camera2Online()) return DLS_STATUS_NOT_ONLINE;
    return imageInfo(device, &camera2, info);
}

int DlsPrepare(int device, int frameCount, const unsigned char *frames, int length, int continuous)
{
    size_t size = (size_t)projector.Width * projector.Height;

    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    if (frameCount <= 0) return STUB_BAD_VALUE;
    if (length < 0 || (size_t)length < frameCount * size) return STUB_BUFFER_TOO_SMALL;
    free(dev.frames);
    dev.frames = malloc(frameCount * size);
    memcpy(dev.frames, frames, frameCount * size);
    dev.frameCount = frameCount;
    dev.continuous = continuous;
    dev.started = 0;
    return DLS_STATUS_OK;
}

int DlsStart(int device)
{
    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    if (dev.frameCount == 0) return STUB_NOT_PREPARED;
    dev.started = 1;
    dev.gets = 0;
    return DLS_STATUS_OK;
}

int DlsHalt(int device)
{
    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    dev.started = 0;
    return DLS_STATUS_OK;
}

/* Each projector frame as the camera sees it: nearest pixel, grey mapped to 0..max, times LED. */
static unsigned short *capture(const tDlsFrameInfo *cam, int max, unsigned short *out)
{
    for (int f = 0; f < dev.frameCount; f++) {
        const unsigned char *frame = dev.frames + (size_t)f * projector.Width * projector.Height;
        for (int y = 0; y < cam->Height; y++) {
            const unsigned char *row = frame + (size_t)(y * projector.Height / cam->Height) * projector.Width;
            for (int x = 0; x < cam->Width; x++)
                *out++ = (unsigned short)(row[x * projector.Width / cam->Width] * max * dev.led / (255 * 100));
        }
    }
    return out;
}

int DlsGet(int device, unsigned short *images, int length, unsigned int *frameNumber)
{
    int online2 = camera2Online();
    size_t need = (size_t)dev.frameCount * (camera.Width * camera.Height + (online2 ? camera2.Width * camera2.Height : 0));

    if (checkDevice(device)) return STUB_NOT_ALLOCATED;
    if (!dev.started) return STUB_NOT_STARTED;
    if (length < 0 || (size_t)length < need) return STUB_BUFFER_TOO_SMALL;
    images = capture(&camera, MAX_PIXEL, images);
    if (online2) capture(&camera2, MAX_PIXEL2, images);
    dev.gets++;
    *frameNumber = dev.frameCount * (dev.continuous ? dev.gets : 1);
    return DLS_STATUS_OK;
}
