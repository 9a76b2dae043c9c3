/* Stands in for ZCore.dll, the controller's native library (device ID, registration, radio and
 * Bluetooth power), for Mono on Linux: built as libZCore.so, which Mono loads for
 * DllImport("ZCore.dll"). The device ID is this machine's /etc/machine-id; the registration is
 * always refused and reports an end date in the past. */
#include <stdio.h>
#include <string.h>
#include <ctype.h>

static int bluetoothPower, wifiPower, gprsOpen, btOpen;

int Initialize(void) { return 1; }

/* The registration ended on 2014-12-31; nothing can extend it. */
int CheckRegisterStatus(int *year, int *month, int *day)
{
    *year = 2014;
    *month = 12;
    *day = 31;
    return 0;
}

int IsExpired(int year, int month, int day) { return 1; }

int Register(unsigned char *key) { return 0; }

int GetLibraryGrade(unsigned char *grade) { *grade = 0; return 0; }

/* The first 16 hex digits of the machine ID, upper case. */
int GetDisplayDeviceIdString(unsigned char *id, int maxlen)
{
    char buf[64] = "";
    int n = 0;
    FILE *f = fopen("/etc/machine-id", "r");
    if (f != NULL)
    {
        if (fgets(buf, sizeof buf, f) == NULL)
            buf[0] = 0;
        fclose(f);
    }
    for (; buf[n] != 0 && isxdigit((unsigned char)buf[n]) && n < 16 && n < maxlen - 1; n++)
        id[n] = (unsigned char)toupper((unsigned char)buf[n]);
    if (maxlen > 0)
        id[n] = 0;
    return n;
}

/* No Q-series model: the first byte 0 matches none of them. */
int CheckType(unsigned char *type) { memset(type, 0, 10); return 0; }

int OpenGprs(void) { gprsOpen = 1; return 1; }
int CloseGprs(void) { gprsOpen = 0; return 1; }
int CheckOnLine(void) { return gprsOpen; }

int OpenBT(void) { btOpen = 1; return 1; }
int CloseBT(void) { btOpen = 0; return 1; }
int ResetBT(void) { btOpen = 1; return 1; }

int GetA8BluetoothPower(void) { return bluetoothPower; }
void SetA8BluetoothPower(int on) { bluetoothPower = on != 0; }
int GetA8WifiPower(void) { return wifiPower; }
void SetA8WifiPower(int on) { wifiPower = on != 0; }
