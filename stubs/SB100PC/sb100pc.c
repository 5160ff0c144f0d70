/*
 * Stand-in for SB100PC.dll, the native library of the fingerprint terminal (F10 series) that
 * IdentificationDevices/Microdynamics/F10Manager.cs calls through DllImport. It is not the
 * terminal's library: it behaves as one terminal with no network and no serial port, whose state
 * lives in plain text files in the folder named by the environment variable SB100PC_DATA
 * (default: the folder of this library, beside the program):
 *   glog.txt    attendance log, one punch a line: "userId verifyMode YYYY-MM-DD HH:MM:SS"
 *   enroll.txt  enrolled slots, one a line: "userId backupNumber privilege enabled password data"
 *   names.txt   user names, one a line: "userId name"
 *   clock.txt   the terminal clock's offset from this machine's clock, in seconds
 * Only the functions that F10Manager calls are exported. Built by src/PresenceControl.csproj
 * with gcc into libSB100PC.so, which Mono loads for "SB100PC.dll".
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <time.h>

#define MAX_ROWS 4096
#define LINE 8192

typedef struct { int user, backup, privilege, enable, password; char *data; } Slot;

static int portOpen;
static char logRows[MAX_ROWS][64];
static int logCount, logPos;
static Slot slots[MAX_ROWS];
static int slotCount, slotPos;

static void path_of(const char *file, char *out)
{
	const char *dir = getenv("SB100PC_DATA");
	char self[4096] = ".";
	Dl_info info;
	if (!dir || !*dir) {
		if (dladdr((void *)path_of, &info) && info.dli_fname) {
			strncpy(self, info.dli_fname, sizeof(self) - 1);
			char *slash = strrchr(self, '/');
			if (slash) *slash = 0; else strcpy(self, ".");
		}
		dir = self;
	}
	snprintf(out, 4096, "%s/%s", dir, file);
}

static FILE *open_state(const char *file, const char *mode)
{
	char path[4096];
	path_of(file, path);
	return fopen(path, mode);
}

static char *copy(const char *s) { char *r = malloc(strlen(s) + 1); strcpy(r, s); return r; }

static void chomp(char *s) { s[strcspn(s, "\r\n")] = 0; }

/* Reads enroll.txt into slots. */
static void load_slots(void)
{
	char line[LINE];
	int n;
	FILE *f = open_state("enroll.txt", "r");
	for (int i = 0; i < slotCount; i++) free(slots[i].data);
	slotCount = slotPos = 0;
	if (!f) return;
	while (slotCount < MAX_ROWS && fgets(line, sizeof line, f)) {
		Slot *s = &slots[slotCount];
		chomp(line);
		n = 0;
		if (sscanf(line, "%d %d %d %d %d %n", &s->user, &s->backup, &s->privilege, &s->enable, &s->password, &n) < 5)
			continue;
		s->data = copy(line + n);
		slotCount++;
	}
	fclose(f);
}

static void save_slots(void)
{
	FILE *f = open_state("enroll.txt", "w");
	if (!f) return;
	for (int i = 0; i < slotCount; i++)
		fprintf(f, "%d %d %d %d %d %s\n", slots[i].user, slots[i].backup, slots[i].privilege,
			slots[i].enable, slots[i].password, slots[i].data);
	fclose(f);
}

static int find_slot(int user, int backup)
{
	for (int i = 0; i < slotCount; i++)
		if (slots[i].user == user && slots[i].backup == backup) return i;
	return -1;
}

static long clock_offset(void)
{
	long offset = 0;
	FILE *f = open_state("clock.txt", "r");
	if (f) { if (fscanf(f, "%ld", &offset) != 1) offset = 0; fclose(f); }
	return offset;
}

int OpenCommPort(int machine, int baudrate, int commPort, const char *ipAddress, int port, int password, int flag)
{
	portOpen = 1;
	return 1;
}

int CloseCommPort(void)
{
	portOpen = 0;
	return 1;
}

int EnableDevice(int machine, int flag)
{
	return portOpen;
}

int GetDeviceTime(int machine, int *year, int *month, int *day, int *hour, int *minute, int *dayOfWeek)
{
	time_t now = time(NULL) + clock_offset();
	struct tm t;
	if (!portOpen) return 0;
	localtime_r(&now, &t);
	*year = t.tm_year + 1900; *month = t.tm_mon + 1; *day = t.tm_mday;
	*hour = t.tm_hour; *minute = t.tm_min; *dayOfWeek = t.tm_wday;
	return 1;
}

/* The terminal takes this machine's time. */
int SetDeviceTime(int machine)
{
	FILE *f;
	if (!portOpen || !(f = open_state("clock.txt", "w"))) return 0;
	fputs("0\n", f);
	fclose(f);
	return 1;
}

int ReadGeneralLogData(int machine)
{
	char line[LINE];
	FILE *f;
	if (!portOpen) return 0;
	logCount = logPos = 0;
	if ((f = open_state("glog.txt", "r"))) {
		while (logCount < MAX_ROWS && fgets(line, sizeof line, f)) {
			chomp(line);
			if (*line) snprintf(logRows[logCount++], sizeof logRows[0], "%.63s", line);
		}
		fclose(f);
	}
	return 1;
}

int GetGeneralLogData(int machine, int *tMachine, int *enrollNumber, int *eMachine, int *verifyMode,
	int *year, int *month, int *day, int *hour, int *minute, int *second)
{
	while (portOpen && logPos < logCount) {
		const char *row = logRows[logPos++];
		if (sscanf(row, "%d %d %d-%d-%d %d:%d:%d", enrollNumber, verifyMode, year, month, day, hour, minute, second) == 8) {
			*tMachine = machine;
			*eMachine = machine;
			return 1;
		}
	}
	return 0;
}

int EmptyGeneralLogData(int machine)
{
	FILE *f;
	if (!portOpen || !(f = open_state("glog.txt", "w"))) return 0;
	fclose(f);
	return 1;
}

int SetEnrollData(int machine, int enrollNumber, int eMachine, int backupNumber, int privilege, char **enrollData, int password)
{
	int i;
	if (!portOpen) return 0;
	load_slots();
	i = find_slot(enrollNumber, backupNumber);
	if (i < 0) {
		if (slotCount >= MAX_ROWS) return 0;
		i = slotCount++;
		slots[i].user = enrollNumber;
		slots[i].backup = backupNumber;
		slots[i].enable = 1;
		slots[i].data = NULL;
	}
	free(slots[i].data);
	slots[i].data = copy(enrollData && *enrollData ? *enrollData : "");
	slots[i].privilege = privilege;
	slots[i].password = password;
	save_slots();
	return 1;
}

/* An empty slot answers false with no data and password 0. */
int GetEnrollData(int machine, int enrollNumber, int eMachine, int backupNumber, int *privilege, char **enrollData, int *password)
{
	int i;
	if (!portOpen) return 0;
	load_slots();
	i = find_slot(enrollNumber, backupNumber);
	*enrollData = copy(i < 0 ? "" : slots[i].data);
	*password = i < 0 ? 0 : slots[i].password;
	if (i < 0) return 0;
	*privilege = slots[i].privilege;
	return 1;
}

int DeleteEnrollData(int machine, int enrollNumber, int eMachine, int backupNumber)
{
	int i;
	if (!portOpen) return 0;
	load_slots();
	if ((i = find_slot(enrollNumber, backupNumber)) < 0) return 0;
	free(slots[i].data);
	slots[i] = slots[--slotCount];
	save_slots();
	return 1;
}

int GetUserName(int deviceKind, int machine, int enrollNumber, int eMachine, char **userName)
{
	char line[LINE];
	int id, n, found = 0;
	FILE *f;
	if (!portOpen || !(f = open_state("names.txt", "r"))) return 0;
	while (!found && fgets(line, sizeof line, f)) {
		chomp(line);
		n = 0;
		if (sscanf(line, "%d %n", &id, &n) == 1 && id == enrollNumber) {
			*userName = copy(line + n);
			found = 1;
		}
	}
	fclose(f);
	return found;
}

int SetUserName(int deviceKind, int machine, int enrollNumber, int eMachine, char **userName)
{
	char line[LINE], rest[MAX_ROWS * 16] = "";
	int id;
	FILE *f;
	if (!portOpen) return 0;
	if ((f = open_state("names.txt", "r"))) {
		while (fgets(line, sizeof line, f))
			if (!(sscanf(line, "%d", &id) == 1 && id == enrollNumber) && strlen(rest) + strlen(line) < sizeof rest)
				strcat(rest, line);
		fclose(f);
	}
	if (!(f = open_state("names.txt", "w"))) return 0;
	fprintf(f, "%s%d %s\n", rest, enrollNumber, userName && *userName ? *userName : "");
	fclose(f);
	return 1;
}

int EmptyEnrollData(int machine)
{
	FILE *f;
	if (!portOpen || !(f = open_state("enroll.txt", "w"))) return 0;
	fclose(f);
	return 1;
}

int ReadAllUserID(int machine)
{
	if (!portOpen) return 0;
	load_slots();
	return 1;
}

int GetAllUserID(int machine, int *enrollNumber, int *eMachine, int *backupNumber, int *privilege, int *enable)
{
	Slot *s;
	if (!portOpen || slotPos >= slotCount) return 0;
	s = &slots[slotPos++];
	*enrollNumber = s->user;
	*eMachine = machine;
	*backupNumber = s->backup;
	*privilege = s->privilege;
	*enable = s->enable;
	return 1;
}
