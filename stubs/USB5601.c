/* Stand-in for the USB5601 card and its driver library on Linux: one card, with only
 * the functions the five programs call. Built into each program's output folder under
 * each name they import (USB5601_32.DLL, USB5601_64.DLL, USB5601_64.dll).
 * The physical index and user ID, kept in the card's own memory, live in the file
 * named by USB5601_DEVICE (by default USB5601.card in the temp folder). Port 0 (DI)
 * reads the 8 lines of port 1 (DO), as a loopback cable from DO to DI would.
 * Each function returns 1 on success and 0 on failure. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define PID_BYTES 16
#define PORT_DO 1
#define PORT_LINES 8

static struct
{
    uint32_t physIdx;
    unsigned char userPID[PID_BYTES];
} card;

static uint32_t outputLines;

static const char *card_file(void)
{
    static char path[4096];
    const char *name = getenv("USB5601_DEVICE");
    const char *tmp = getenv("TMPDIR");

    if (name && *name)
        return name;
    snprintf(path, sizeof path, "%s/USB5601.card", tmp && *tmp ? tmp : "/tmp");
    return path;
}

static void load_card(void)
{
    FILE *f = fopen(card_file(), "rb");

    memset(&card, 0, sizeof card);
    if (f)
    {
        if (fread(&card, sizeof card, 1, f) != 1)
            memset(&card, 0, sizeof card);
        fclose(f);
    }
}

static int save_card(void)
{
    FILE *f = fopen(card_file(), "wb");
    int ok;

    if (!f)
        return 0;
    ok = fwrite(&card, sizeof card, 1, f) == 1;
    return fclose(f) == 0 && ok;
}

void *USB5601_DEV_Create(uint32_t nDeviceIdx, int32_t bUsePhysIdx)
{
    load_card();
    if (nDeviceIdx != (bUsePhysIdx ? card.physIdx : 0))
        return (void *)(intptr_t)-1;
    return &card;
}

uint32_t USB5601_DEV_GetCount(void)
{
    return 1;
}

int32_t USB5601_DEV_GetCurrentIdx(void *hDevice, uint32_t *pLgcIdx, uint32_t *pPhysIdx)
{
    *pLgcIdx = 0;
    *pPhysIdx = card.physIdx;
    return 1;
}

int32_t USB5601_DEV_GetVersion(void *hDevice, uint32_t *pDllVer, uint32_t *pDriverVer, uint32_t *pFirmwareVer)
{
    *pDllVer = 1;
    *pDriverVer = 1;
    *pFirmwareVer = 1;
    return 1;
}

int32_t USB5601_DEV_GetSerialNum(void *hDevice, uint32_t *pSerialNum)
{
    *pSerialNum = 5601;
    return 1;
}

int32_t USB5601_DEV_SetPhysIdx(void *hDevice, uint32_t nPhysIdx)
{
    card.physIdx = nPhysIdx;
    return save_card();
}

int32_t USB5601_DEV_GetPhysIdx(void *hDevice, uint32_t *pPhysIdx)
{
    *pPhysIdx = card.physIdx;
    return 1;
}

int32_t USB5601_DEV_SetUserPID(void *hDevice, const unsigned char *nUserPID)
{
    memcpy(card.userPID, nUserPID, PID_BYTES);
    return save_card();
}

int32_t USB5601_DEV_GetUserPID(void *hDevice, unsigned char *pUserPID)
{
    memcpy(pUserPID, card.userPID, PID_BYTES);
    return 1;
}

int32_t USB5601_DEV_Release(void *hDevice)
{
    return 1;
}

int32_t USB5601_DIO_WritePort(void *hDevice, uint32_t nPort, uint32_t nPortData)
{
    if (nPort != PORT_DO)
        return 0;
    outputLines = nPortData & ((1u << PORT_LINES) - 1);
    return 1;
}

int32_t USB5601_DIO_ReadPort(void *hDevice, uint32_t nPort, uint32_t *pPortData)
{
    if (nPort > PORT_DO)
        return 0;
    *pPortData = outputLines;
    return 1;
}

int32_t USB5601_DIO_WriteLine(void *hDevice, uint32_t nPort, uint32_t nLine, uint32_t bLineData)
{
    if (nPort != PORT_DO || nLine >= PORT_LINES)
        return 0;
    if (bLineData)
        outputLines |= 1u << nLine;
    else
        outputLines &= ~(1u << nLine);
    return 1;
}

int32_t USB5601_DIO_ReadLine(void *hDevice, uint32_t nPort, uint32_t nLine, uint32_t *pLineData)
{
    if (nPort > PORT_DO || nLine >= PORT_LINES)
        return 0;
    *pLineData = (outputLines >> nLine) & 1;
    return 1;
}
