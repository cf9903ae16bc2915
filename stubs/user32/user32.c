/*
 * Stand-in for the Windows user32.dll functions that MultiBankExplorer calls
 * (NativeMethods). Built into libuser32.so beside the program, which Mono loads
 * for "user32.dll". Each function answers as Windows would with no other window
 * present: no window is found, no message is delivered, caps lock is off.
 */
#include <stdint.h>

void *FindWindow(const uint16_t *className, const uint16_t *windowName)
{
    return 0;
}

intptr_t SendMessage(void *window, int message, intptr_t wParam, void *lParam)
{
    return 0;
}

int SetForegroundWindow(void *window)
{
    return 1;
}

/* MAPVK_VK_TO_CHAR (2) on an English layout: letters give their capital, digits and space themselves. */
unsigned int MapVirtualKeyEx(int code, unsigned int mapType, void *layout)
{
    if (mapType != 2)
        return 0;
    if ((code >= 'A' && code <= 'Z') || (code >= '0' && code <= '9') || code == ' ')
        return (unsigned int)code;
    if (code >= 0x60 && code <= 0x69) /* numeric keypad */
        return (unsigned int)('0' + code - 0x60);
    return 0;
}

short GetKeyState(int virtualKey)
{
    return 0;
}
