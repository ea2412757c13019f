/* Stand-in for the capture-card maker's native SDK (MVSDKmd.dll) with its simulated card and camera. */
const char *IMV_FG_GetVersion(void) { return "stand-in 0.1"; }
