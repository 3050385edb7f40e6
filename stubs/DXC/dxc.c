/*
 * Stand-in for the native DXC library (DirectX renderer, sound, keyboard)
 * that the client calls through DllImport("DXC") in src/ClientGUI1.cs.
 * It draws and plays nothing, so the client can run on Linux/Mono.
 * Only the keyboard is real: ReadImmediateData snapshots the X keyboard
 * and CheckKey answers DirectInput scan codes (X keycode = scan code + 8).
 * C# bool marshals as a 4-byte int, so bool arguments and returns are int.
 */
#include <X11/Xlib.h>
#include <pthread.h>
#include <string.h>

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int ready, width, height, tiles, sounds;
static Display *dpy;
static int triedOpen;
static char keys[32];

/* Renderer: only the size and the ready flag are kept. */
void InitDX(int hWnd, int hWnd2, int w, int h, int bFull, int Adapter)
{
	width = w;
	height = h;
	ready = 1;
}
void CloseDX(void) { ready = 0; }
int GetReady(void) { return ready; }
void SetTest(int t) { }
int GetVideoWidth(void) { return width; }
int GetVideoHeight(void) { return height; }
void SetVideoBackColor(int r, int g, int b) { }
void SetTitle(int Round, int peons, int maxpeons, int food, int wood, int sone, int iron, int gold, int power, int bSkybox) { }
void ApocalypseNow(void) { }
void SettilesEnabled(int b) { }
void ClearTiles(void) { tiles = 0; }
void AddTile(float x, float y, float z, int t, int w, int h, int Step48) { tiles++; }
int FlushTiles(int bDoubleSize) { return tiles; }

/* Sound: every Play* returns the next sound number, nothing is heard. */
int InitDirectSound(void) { return 0; }
void PlayLobbySound(int nr) { sounds++; }
int PlayFightSound2(int x, int y, int nr) { return sounds++; }
int PlayCSound(int nr, int f, int p, int v, int bLooped) { sounds++; return 1; }
int PlayFrequencySound2(int x, int y, int nr, int f) { return sounds++; }
int PlayLoopSound(int x, int y, int nr) { return sounds++; }
void StopSound(int nr) { }
void ControlCSound(int nr, int f, int p, int v) { }
int GetSoundlistCount(void) { return sounds; }
void FreeDirectSound(void) { }
void SetMute(int bmute) { }
int ReplaceSound(int nr, int wnr) { return 0; }

/* Keyboard: a snapshot of the X display's keys; all up without a display. */
int InitializeInputDevices(void) { return 0; }
int ReadImmediateData(void)
{
	int ok = 0;

	pthread_mutex_lock(&lock);
	if (!dpy && !triedOpen) {
		triedOpen = 1;
		dpy = XOpenDisplay(NULL);
	}
	if (dpy) {
		XQueryKeymap(dpy, keys);
		ok = 1;
	} else
		memset(keys, 0, sizeof(keys));
	pthread_mutex_unlock(&lock);
	return ok;
}
int CheckKey(int k)
{
	int kc = k + 8, down;

	if (kc < 0 || kc > 255)
		return 0;
	pthread_mutex_lock(&lock);
	down = (keys[kc / 8] >> (kc % 8)) & 1;
	pthread_mutex_unlock(&lock);
	return down;
}
void FreeDirectInput(void) { }

/* Joysticks: there are none. Mouse: WinForms delivers it already. */
int ReadJoyStick(int nr) { return 0; }
int GetJoyX(int nr) { return 0; }
int GetJoyY(int nr) { return 0; }
int GetJoyX2(int nr) { return 0; }
int GetJoyY2(int nr) { return 0; }
int GetJoyFire1(int nr) { return 0; }
int GetJoyFire2(int nr) { return 0; }
int GetJoyFire3(int nr) { return 0; }
int GetJoyFire4(int nr) { return 0; }
int ReadImmediateMouseData(void) { return 0; }
int GetMouseX(void) { return 0; }
int GetMouseY(void) { return 0; }
int GetMouseZ(void) { return 0; }
int GetMouseButton1(void) { return 0; }
int GetMouseButton2(void) { return 0; }
int GetMouseButton3(void) { return 0; }
