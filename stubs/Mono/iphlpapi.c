/*
 * Stand-in for iphlpapi.dll, built as libiphlpapi.so on Linux, where Mono finds it for
 * "iphlpapi.dll" (there is no such library there). It holds the two calls of NetUtilVL's port
 * tables and answers them with this machine's IPv4 sockets: the rows come from /proc/net/tcp and
 * /proc/net/udp, laid out as Windows lays out MIB_TCPTABLE_OWNER_PID / MIB_UDPTABLE_OWNER_PID
 * (addresses and ports in network byte order, TCP states as MIB_TCP_STATE), and the owning process
 * of each socket is found through /proc/<pid>/fd (0 where that can't be read).
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>
#include <arpa/inet.h>

#define NO_ERROR 0
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define AF_INET_WINDOWS 2
#define TCP_TABLE_OWNER_PID_ALL 5
#define UDP_TABLE_OWNER_PID 1

typedef struct { uint32_t state, localAddr, localPort, remoteAddr, remotePort, owningPid; } tcp_row;
typedef struct { uint32_t localAddr, localPort, owningPid; } udp_row;

/* The process that holds the socket with this inode, or 0. */
static uint32_t owner_of(unsigned long inode)
{
    char wanted[64], path[300], link[64];
    snprintf(wanted, sizeof wanted, "socket:[%lu]", inode);
    DIR *proc = opendir("/proc");
    struct dirent *p;
    uint32_t pid = 0;
    while (proc && !pid && (p = readdir(proc)) != NULL) {
        if (p->d_name[0] < '0' || p->d_name[0] > '9')
            continue;
        snprintf(path, sizeof path, "/proc/%s/fd", p->d_name);
        DIR *fds = opendir(path);
        struct dirent *f;
        while (fds && !pid && (f = readdir(fds)) != NULL) {
            snprintf(path, sizeof path, "/proc/%s/fd/%s", p->d_name, f->d_name);
            ssize_t n = readlink(path, link, sizeof link - 1);
            if (n > 0) {
                link[n] = 0;
                if (strcmp(link, wanted) == 0)
                    pid = (uint32_t)atoi(p->d_name);
            }
        }
        if (fds)
            closedir(fds);
    }
    if (proc)
        closedir(proc);
    return pid;
}

/* Linux TCP states (include/net/tcp_states.h) as MIB_TCP_STATE values. */
static uint32_t mib_state(unsigned state)
{
    static const uint32_t map[] = { 0, 5, 3, 4, 6, 7, 11, 1, 8, 10, 2, 9 };
    return state < sizeof map / sizeof map[0] ? map[state] : 12;
}

/* Reads the IPv4 sockets of /proc/net/<name> into rows of rowSize bytes; returns the row count. */
static int read_table(const char *name, int tcp, void **rows)
{
    char path[64], line[512];
    snprintf(path, sizeof path, "/proc/net/%s", name);
    FILE *file = fopen(path, "r");
    int count = 0, capacity = 0;
    size_t rowSize = tcp ? sizeof(tcp_row) : sizeof(udp_row);
    *rows = NULL;
    if (!file)
        return 0;
    fgets(line, sizeof line, file); /* header */
    while (fgets(line, sizeof line, file)) {
        unsigned localAddr, localPort, remoteAddr, remotePort, state;
        unsigned long inode;
        if (sscanf(line, " %*d: %x:%x %x:%x %x %*x:%*x %*x:%*x %*x %*u %*u %lu",
                   &localAddr, &localPort, &remoteAddr, &remotePort, &state, &inode) != 6)
            continue;
        if (count == capacity) {
            capacity = capacity ? capacity * 2 : 64;
            *rows = realloc(*rows, capacity * rowSize);
        }
        uint32_t pid = inode ? owner_of(inode) : 0;
        if (tcp) {
            tcp_row row = { mib_state(state), localAddr, htons((uint16_t)localPort), remoteAddr, htons((uint16_t)remotePort), pid };
            ((tcp_row *)*rows)[count++] = row;
        } else {
            udp_row row = { localAddr, htons((uint16_t)localPort), pid };
            ((udp_row *)*rows)[count++] = row;
        }
    }
    fclose(file);
    return count;
}

/* bOrder: ascending by local address and port (as Windows sorts the table). */
static int compare_rows(const void *a, const void *b)
{
    const uint32_t *x = a, *y = b;
    uint32_t xa = ntohl(x[0]), ya = ntohl(y[0]), xp = ntohs((uint16_t)x[1]), yp = ntohs((uint16_t)y[1]);
    return xa != ya ? (xa < ya ? -1 : 1) : (xp != yp ? (xp < yp ? -1 : 1) : 0);
}

static int compare_tcp_rows(const void *a, const void *b)
{
    return compare_rows((const uint32_t *)a + 1, (const uint32_t *)b + 1);
}

static uint32_t get_table(const char *name, int tcp, void *table, int32_t *size, int sort)
{
    void *rows;
    int count = read_table(name, tcp, &rows);
    size_t rowSize = tcp ? sizeof(tcp_row) : sizeof(udp_row);
    int32_t needed = (int32_t)(sizeof(uint32_t) + count * rowSize);
    uint32_t result = NO_ERROR;
    if (!table || *size < needed) {
        result = ERROR_INSUFFICIENT_BUFFER;
    } else {
        if (sort && count > 1)
            qsort(rows, count, rowSize, tcp ? compare_tcp_rows : compare_rows);
        *(uint32_t *)table = (uint32_t)count;
        if (count)
            memcpy((uint32_t *)table + 1, rows, count * rowSize);
    }
    *size = needed;
    free(rows);
    return result;
}

uint32_t GetExtendedTcpTable(void *pTcpTable, int32_t *pdwSize, int bOrder, uint32_t ulAf, int tableClass, uint32_t reserved)
{
    if (!pdwSize || ulAf != AF_INET_WINDOWS || tableClass != TCP_TABLE_OWNER_PID_ALL)
        return ERROR_INVALID_PARAMETER;
    return get_table("tcp", 1, pTcpTable, pdwSize, bOrder);
}

uint32_t GetExtendedUdpTable(void *pUdpTable, int32_t *pdwSize, int bOrder, uint32_t ulAf, int tableClass, uint32_t reserved)
{
    if (!pdwSize || ulAf != AF_INET_WINDOWS || tableClass != UDP_TABLE_OWNER_PID)
        return ERROR_INVALID_PARAMETER;
    return get_table("udp", 0, pUdpTable, pdwSize, bOrder);
}
