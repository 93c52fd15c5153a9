/* Stand-in for the I-9028W AO card driver (pac_i9028W.dll): per-slot card state in memory.
   Not the real driver; built as libpac_i9028W.so. */
#include <stdint.h>
#include <string.h>
#include <time.h>

#define SLOTS 16
#define CHANNELS 8

typedef struct {
    int inited, written;
    int16_t aoGain[CHANNELS], aoHex[CHANNELS];
    int16_t powerOnEn;
    int16_t wdtEn, wdtOverwrite;
    uint32_t wdtTimeout;
    uint32_t lastRefresh;
    uint8_t fram[3][256];
    uint8_t retentive;
    int16_t io[65536];
} Card;

static Card cards[SLOTS];

static uint32_t now_ms(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (uint32_t)(t.tv_sec * 1000u + t.tv_nsec / 1000000u);
}

static Card *card(int32_t slot)
{
    return (slot >= 0 && slot < SLOTS) ? &cards[slot] : 0;
}

static int chan_ok(int32_t ch) { return ch >= 0 && ch < CHANNELS; }

int16_t In(int32_t slot, uint16_t addr) { Card *c = card(slot); return c ? c->io[addr] : -1; }
void Ou(int32_t slot, uint16_t addr, int16_t val) { Card *c = card(slot); if (c) c->io[addr] = val; }

int16_t pac_i9028W_GetLibVersion(void) { return 0x0100; }
void pac_i9028W_GetLibDate(uint8_t *buf) { strcpy((char *)buf, __DATE__); }
int16_t pac_i9028W_GetFirmwareVersion(int32_t slot, int16_t *fw)
{
    if (!card(slot)) return 1;
    *fw = 1 * 255 + 0;
    return 0;
}

int16_t pac_i9028W_Init(int32_t slot)
{
    Card *c = card(slot);
    if (!c) return 1;
    if (c->inited) return 2;
    c->inited = 1;
    c->wdtTimeout = 108;
    c->lastRefresh = now_ms();
    return 0;
}

/* 0 no power-on and no DA output, 1 power-on value, 3 DA output; -1 bad slot */
int16_t pac_i9028W_GetInitStatus(int32_t slot)
{
    Card *c = card(slot);
    if (!c) return -1;
    if (c->written) return 3;
    return c->powerOnEn ? 1 : 0;
}

void pac_i9028W_Set_ChannelGain(int32_t slot, int32_t ch, int16_t gain)
{
    Card *c = card(slot);
    if (c && chan_ok(ch)) c->aoGain[ch] = gain;
}

int16_t pac_i9028W_Get_ChannelGain(int32_t slot, int32_t ch)
{
    Card *c = card(slot);
    return (c && chan_ok(ch)) ? c->aoGain[ch] : -1;
}

int16_t pac_i9028W_WriteAOHex(int32_t slot, int32_t ch, int32_t gain, int16_t aoHex)
{
    Card *c = card(slot);
    if (!c) return 1;
    if (!chan_ok(ch)) return 2;
    c->aoGain[ch] = (int16_t)gain;
    c->aoHex[ch] = aoHex;
    c->written = 1;
    return 0;
}

void pac_i9028W_ReadAOHex(int32_t slot, int32_t ch, int16_t *gain, int16_t *aoHex)
{
    Card *c = card(slot);
    if (c && chan_ok(ch)) { *gain = c->aoGain[ch]; *aoHex = c->aoHex[ch]; }
}

int16_t pac_i9028W_FRAM_WriteByte(int32_t slot, int32_t block, int32_t addr, uint8_t data)
{
    Card *c = card(slot);
    if (!c) return 1;
    if (block < 0 || block > 2) return 23;
    if (addr < 0 || addr > 255) return 24;
    c->fram[block][addr] = data;
    return 0;
}

int16_t pac_i9028W_FRAM_ReadByte(int32_t slot, int32_t block, int32_t addr, uint8_t *data)
{
    Card *c = card(slot);
    if (!c) return 1;
    if (block < 0 || block > 2) return 23;
    if (addr < 0 || addr > 255) return 24;
    *data = c->fram[block][addr];
    return 0;
}

int16_t pac_i9028W_IsRetentive(int32_t slot, uint8_t *status)
{
    Card *c = card(slot);
    if (!c) return 1;
    *status = c->retentive;
    return 0;
}

int16_t pac_i9028W_SetRetentiveStatus(int32_t slot, uint8_t status)
{
    Card *c = card(slot);
    if (!c) return 1;
    c->retentive = status ? 1 : 0;
    return 0;
}

int16_t pac_i9028W_IsPowerON(int32_t slot)
{
    Card *c = card(slot);
    return c ? c->powerOnEn : -1;
}

int16_t pac_i9028W_SetModulePowerOnEnStatus(int32_t slot, int16_t en)
{
    Card *c = card(slot);
    if (!c) return 1;
    c->powerOnEn = en ? 1 : 0;
    return 0;
}

int16_t pac_i9028W_GetModulePowerOnEnStatus(int32_t slot, int16_t *en)
{
    Card *c = card(slot);
    if (!c) return 1;
    *en = c->powerOnEn;
    return 0;
}

/* The power-on (FRAM block 1) and safe (block 2) values: per channel the gain, then the
   value's high and low byte. */
static int16_t put(int32_t slot, int block, int32_t ch, int16_t gain, int16_t hex)
{
    Card *c = card(slot);
    if (!c) return 1;
    if (!chan_ok(ch)) return 2;
    c->fram[block][ch * 3] = (uint8_t)gain;
    c->fram[block][ch * 3 + 1] = (uint8_t)((uint16_t)hex >> 8);
    c->fram[block][ch * 3 + 2] = (uint8_t)hex;
    return 0;
}

static int16_t get(int32_t slot, int block, int32_t ch, int16_t *gain, int16_t *hex)
{
    Card *c = card(slot);
    if (!c) return 1;
    if (!chan_ok(ch)) return 2;
    *gain = c->fram[block][ch * 3];
    *hex = (int16_t)(c->fram[block][ch * 3 + 1] << 8 | c->fram[block][ch * 3 + 2]);
    return 0;
}

int16_t pac_i9028W_WritePowerOnHex(int32_t slot, int32_t ch, int16_t gain, int16_t hVal) { return put(slot, 1, ch, gain, hVal); }
int16_t pac_i9028W_ReadPowerOnHex(int32_t slot, int32_t ch, int16_t *gain, int16_t *hVal) { return get(slot, 1, ch, gain, hVal); }
int16_t pac_i9028W_WriteSafeHex(int32_t slot, int32_t ch, int16_t gain, int16_t hVal) { return put(slot, 2, ch, gain, hVal); }
int16_t pac_i9028W_ReadSafeHex(int32_t slot, int32_t ch, int16_t *gain, int16_t *hVal) { return get(slot, 2, ch, gain, hVal); }

int16_t pac_i9028W_SetModuleWDTConfig(int32_t slot, int16_t en, uint32_t timeoutMs, int16_t overwrite)
{
    Card *c = card(slot);
    if (!c) return 1;
    c->wdtEn = en ? 1 : 0;
    c->wdtTimeout = timeoutMs;
    c->wdtOverwrite = overwrite ? 1 : 0;
    c->lastRefresh = now_ms();
    c->fram[0][0] = (uint8_t)c->wdtEn;
    c->fram[0][1] = (uint8_t)(timeoutMs >> 8);
    c->fram[0][2] = (uint8_t)timeoutMs;
    c->fram[0][3] = (uint8_t)c->wdtOverwrite;
    return 0;
}

int16_t pac_i9028W_GetModuleWDTConfig(int32_t slot, int16_t *en, uint32_t *timeoutMs, int16_t *overwrite)
{
    Card *c = card(slot);
    if (!c) return 1;
    *en = c->wdtEn; *timeoutMs = c->wdtTimeout; *overwrite = c->wdtOverwrite;
    return 0;
}

/* 1 when the watchdog is enabled and no refresh came within its timeout; -1 bad slot */
int16_t pac_i9028W_GetModuleWDTStatus(int32_t slot)
{
    Card *c = card(slot);
    if (!c) return -1;
    return (c->wdtEn && now_ms() - c->lastRefresh > c->wdtTimeout) ? 1 : 0;
}

void pac_i9028W_RefreshWDT(int32_t slot)
{
    Card *c = card(slot);
    if (c) c->lastRefresh = now_ms();
}
