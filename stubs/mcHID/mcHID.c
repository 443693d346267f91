/*
 * Stand-in for the device: mcHID.dll, the USB HID library that HIDDLLInterface calls, and the two
 * user32 calls that hook its window procedure (built as libmcHID.so, with libuser32.so a link to
 * it, so that both names are one loaded library).
 *
 * The device is read from the file named by the environment variable MCHID_DEVICE when hidConnect
 * is called (no variable or no file: no device). Every report the program writes is appended as
 * one hex line to the file named by MCHID_LOG. Device file, plain text:
 *   # comment
 *   pid 22352                      the product ID (the vendor is 1155)
 *   81: 01 00 00 00 0C 1E 00 0E 07 18 | ...
 * A "CC:" line is the reply to one write of command byte CC (report index 1): its packets, split
 * by '|', each fill the report from index 1 on (zero-padded) and are delivered in order through
 * the window procedure (WM_HID_EVENT, NOTIFY_READ), after which hidRead copies the packet.
 * Successive writes of CC take successive CC lines and the last one repeats; a line may hold no
 * packet; a command with no line gets no reply.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define VENDOR_ID 1155
#define DEVICE_HANDLE 1
#define GWL_WNDPROC (-4)
#define WM_HID_EVENT 0x8108
#define NOTIFY_PLUGGED 1
#define NOTIFY_CHANGED 3
#define NOTIFY_READ 4
#define REPORT_SIZE 65

typedef int (*window_proc)(int window, int message, int wparam, int lparam);

struct reply {
    int command;
    int count;
    unsigned char (*packets)[REPORT_SIZE];
};

static window_proc proc;
static int window, product_id, present, read_notify;
static struct reply *replies;
static int reply_count;
static int writes_of[256];
static unsigned char incoming[REPORT_SIZE];

static void forget_device(void)
{
    for (int i = 0; i < reply_count; i++)
        free(replies[i].packets);
    free(replies);
    replies = NULL;
    reply_count = 0;
    present = read_notify = product_id = 0;
    memset(writes_of, 0, sizeof writes_of);
}

static void add_packets(struct reply *r, char *text)
{
    for (char *part = strtok(text, "|"); part; part = strtok(NULL, "|")) {
        unsigned char packet[REPORT_SIZE] = {0};
        unsigned value;
        int size = 1, used;
        while (size < REPORT_SIZE && sscanf(part, "%x%n", &value, &used) == 1) {
            packet[size++] = (unsigned char)value;
            part += used;
        }
        if (size == 1)
            continue;
        r->packets = realloc(r->packets, (r->count + 1) * sizeof *r->packets);
        memcpy(r->packets[r->count++], packet, REPORT_SIZE);
    }
}

static void load_device(const char *path)
{
    FILE *file = path ? fopen(path, "r") : NULL;
    char *line = NULL;
    size_t size = 0;
    if (!file)
        return;
    present = 1;
    while (getline(&line, &size, file) > 0) {
        char *text = line + strspn(line, " \t");
        unsigned command;
        int used;
        if (*text == '#' || sscanf(text, "pid %d", &product_id) == 1)
            continue;
        if (sscanf(text, "%x:%n", &command, &used) != 1 || command > 0xFF)
            continue;
        replies = realloc(replies, (reply_count + 1) * sizeof *replies);
        replies[reply_count] = (struct reply){ (int)command, 0, NULL };
        add_packets(&replies[reply_count++], text + used);
    }
    free(line);
    fclose(file);
}

static void log_report(const unsigned char *data)
{
    const char *path = getenv("MCHID_LOG");
    FILE *file = path ? fopen(path, "a") : NULL;
    if (!file)
        return;
    for (int i = 0; i < REPORT_SIZE; i++)
        fprintf(file, i ? " %02X" : "%02X", data[i]);
    fputc('\n', file);
    fclose(file);
}

/* The reply line for this write of the command: the n-th line of it, or its last. */
static struct reply *next_reply(int command)
{
    struct reply *found = NULL;
    int seen = 0, wanted = writes_of[command]++;
    for (int i = 0; i < reply_count; i++)
        if (replies[i].command == command) {
            found = &replies[i];
            if (seen++ == wanted)
                break;
        }
    return found;
}

int SetWindowLong(int hwnd, int index, intptr_t value)
{
    (void)hwnd;
    if (index == GWL_WNDPROC)
        proc = (window_proc)value;
    return 0;
}

int CallWindowProc(int previous, int hwnd, int message, int wparam, int lparam)
{
    (void)previous; (void)hwnd; (void)message; (void)wparam; (void)lparam;
    return 0;
}

int hidConnect(int hwnd)
{
    window = hwnd;
    forget_device();
    load_device(getenv("MCHID_DEVICE"));
    if (present && proc) {
        proc(window, WM_HID_EVENT, NOTIFY_PLUGGED, DEVICE_HANDLE);
        proc(window, WM_HID_EVENT, NOTIFY_CHANGED, DEVICE_HANDLE);
    }
    return 1;
}

int hidDisconnect(void)
{
    forget_device();
    return 1;
}

int hidIsAvailable(int vendor_id, int product)
{
    return present && vendor_id == VENDOR_ID && product == product_id;
}

int hidGetHandle(int vendor_id, int product)
{
    return hidIsAvailable(vendor_id, product) ? DEVICE_HANDLE : 0;
}

int hidGetVendorID(int handle)
{
    return present && handle == DEVICE_HANDLE ? VENDOR_ID : 0;
}

int hidGetProductID(int handle)
{
    return present && handle == DEVICE_HANDLE ? product_id : 0;
}

void hidSetReadNotify(int handle, int value)
{
    if (handle == DEVICE_HANDLE)
        read_notify = value;
}

int hidWrite(int handle, unsigned char *data)
{
    struct reply *r;
    log_report(data);
    if (!present || handle != DEVICE_HANDLE)
        return 0;
    r = next_reply(data[1]);
    for (int i = 0; r && i < r->count; i++) {
        memcpy(incoming, r->packets[i], REPORT_SIZE);
        if (proc && read_notify)
            proc(window, WM_HID_EVENT, NOTIFY_READ, DEVICE_HANDLE);
    }
    return 1;
}

int hidRead(int handle, unsigned char *data)
{
    if (!present || handle != DEVICE_HANDLE)
        return 0;
    memcpy(data, incoming, REPORT_SIZE);
    return 1;
}
