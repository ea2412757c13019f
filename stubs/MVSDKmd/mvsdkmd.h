/* Shared by the files of the MVSDKmd stand-in (the capture-card maker's native SDK; see mvsdkmd.c). */
#ifndef MVSDKMD_H
#define MVSDKMD_H

/* 1 when handle is an open card (IMV_FG_OpenInterface*) or camera (IMV_FG_OpenDevice*) handle, else 0. */
int mvsdk_handle_valid(void *handle);

#endif
