/* Stand-in for the slot-card platform library (PC_PlatFormBase.dll) and Kernel32's
   GetTickCount: which card sits in which slot, local DI/DO, counters. Built as
   libPC_PlatFormBase.so; sim_SetCard lets the example and tests place cards. */
#include <stdint.h>
#include <string.h>
#include <time.h>

#define SLOTS 16

static int16_t cardCode[SLOTS];   /* 0 = empty */
static uint32_t doBits[SLOTS], diBits[SLOTS];
static int32_t slotCount = 8, cpuType = 0;

void sim_SetCard(int32_t slot, int16_t code) { if (slot >= 0 && slot < SLOTS) cardCode[slot] = code; }

static uint64_t now_ns(void)
{
    struct timespec t;
    clock_gettime(CLOCK_MONOTONIC, &t);
    return (uint64_t)t.tv_sec * 1000000000u + t.tv_nsec;
}

int32_t QueryCounter(int64_t *count) { *count = (int64_t)now_ns(); return 1; }
int32_t QueryFrequency(int64_t *freq) { *freq = 1000000000; return 1; }
uint32_t GetTickCount(void) { return (uint32_t)(now_ns() / 1000000u); }

/* The code of the card in the slot, -1 for an empty or unknown slot. */
int16_t ChangeSlot(uint8_t slot) { return (slot < SLOTS && cardCode[slot]) ? cardCode[slot] : -1; }
int32_t GetMCUSlotCount(void) { return slotCount; }
int32_t IsSlot(int16_t slot) { return slot >= 0 && slot < SLOTS && cardCode[slot] != 0; }
int32_t GetCPUType(void) { return cpuType; }

uint32_t FloatToHex(float f) { uint32_t h; memcpy(&h, &f, 4); return h; }
float HexToFloat(uint32_t h) { float f; memcpy(&f, &h, 4); return f; }

void i8KWriteDO(int16_t slot, int16_t doCh, uint32_t value)
{
    if (slot >= 0 && slot < SLOTS)
        doBits[slot] = doCh >= 32 ? value : value & ((1u << doCh) - 1);
}
uint32_t i8KReadDO(int16_t slot) { return (slot >= 0 && slot < SLOTS) ? doBits[slot] : 0; }
uint32_t i8KDI(int16_t slot, int16_t diCh)
{
    if (slot < 0 || slot >= SLOTS) return 0;
    return diCh >= 32 ? diBits[slot] : diBits[slot] & ((1u << diCh) - 1);
}
