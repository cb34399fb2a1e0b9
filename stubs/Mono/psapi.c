/*
 * Stand-in for psapi.dll's GetPerformanceInfo, built as libpsapi.so on Linux, where Mono finds it
 * for "psapi.dll" (there is no such library there). It fills PERFORMANCE_INFORMATION with this
 * machine's figures (in pages) from /proc: the physical memory and, as the commit limit, the
 * physical memory plus the swap space; the commit total is the memory in use in both, so it counts
 * swapped-out memory as the Windows commit charge does. The peak is the highest total seen by this
 * process. The counts of handles, processes and threads, which the viewer does not read, stay 0.
 */
#include <stdint.h>
#include <stdio.h>
#include <string.h>
#include <unistd.h>

typedef struct {
    uint32_t cb;
    size_t CommitTotal;
    size_t CommitLimit;
    size_t CommitPeak;
    size_t PhysicalTotal;
    size_t PhysicalAvailable;
    size_t SystemCache;
    size_t KernelTotal;
    size_t KernelPaged;
    size_t KernelNonpaged;
    size_t PageSize;
    uint32_t HandleCount;
    uint32_t ProcessCount;
    uint32_t ThreadCount;
} PERFORMANCE_INFORMATION;

/* The value in kB of a "Name: value kB" line of /proc/meminfo, or 0. */
static unsigned long long meminfo_kb(const char *name)
{
    char line[256];
    unsigned long long kb = 0;
    size_t length = strlen(name);
    FILE *file = fopen("/proc/meminfo", "r");
    while (file && fgets(line, sizeof line, file))
        if (strncmp(line, name, length) == 0 && line[length] == ':' && sscanf(line + length + 1, "%llu", &kb) == 1)
            break;
    if (file)
        fclose(file);
    return kb;
}

int GetPerformanceInfo(PERFORMANCE_INFORMATION *info, uint32_t cb)
{
    static size_t peak = 0;
    if (!info || cb < sizeof(PERFORMANCE_INFORMATION))
        return 0;
    unsigned long long total = meminfo_kb("MemTotal"), available = meminfo_kb("MemAvailable");
    unsigned long long swapTotal = meminfo_kb("SwapTotal"), swapFree = meminfo_kb("SwapFree");
    if (total == 0)
        return 0;
    size_t pageKb = (size_t)sysconf(_SC_PAGESIZE) / 1024;
    memset(info, 0, sizeof *info);
    info->cb = sizeof *info;
    info->PageSize = pageKb * 1024;
    info->PhysicalTotal = total / pageKb;
    info->PhysicalAvailable = available / pageKb;
    info->CommitLimit = (total + swapTotal) / pageKb;
    info->CommitTotal = (total - available + swapTotal - swapFree) / pageKb;
    if (info->CommitTotal > peak)
        peak = info->CommitTotal;
    info->CommitPeak = peak;
    info->SystemCache = meminfo_kb("Cached") / pageKb;
    info->KernelPaged = meminfo_kb("SReclaimable") / pageKb;
    info->KernelNonpaged = (meminfo_kb("SUnreclaim") + meminfo_kb("KernelStack") + meminfo_kb("PageTables")) / pageKb;
    info->KernelTotal = info->KernelPaged + info->KernelNonpaged;

    return 1;
}
