/* Stands in for the Windows mail library (Simple MAPI, MAPI32.DLL): MAPISendMail
   writes each message (subject and attachment paths, as text) to a new file in the
   folder named by MAPI_STANDIN_OUTBOX and returns the MAPI code a mail client would. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <unistd.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11

typedef struct {
    uint32_t reserved;
    uint32_t flags;
    uint32_t position;
    char *pathName;
    char *fileName;
    void *fileType;
} MapiFileDesc;

typedef struct {
    uint32_t reserved;
    char *subject;
    char *noteText;
    char *messageType;
    char *dateReceived;
    char *conversationID;
    uint32_t flags;
    void *originator;
    uint32_t recipCount;
    void *recips;
    uint32_t fileCount;
    MapiFileDesc *files;
} MapiMessage;

uint32_t MAPISendMail(uintptr_t session, uintptr_t uiParam, MapiMessage *msg,
                      uint32_t flags, uint32_t reserved)
{
    const char *outbox = getenv("MAPI_STANDIN_OUTBOX");
    char path[4096];
    uint32_t i;
    int fd;
    FILE *f;

    if (outbox == NULL || msg == NULL)
        return MAPI_E_FAILURE;
    for (i = 0; i < msg->fileCount; i++)
        if (msg->files[i].pathName == NULL || access(msg->files[i].pathName, F_OK) != 0)
            return MAPI_E_ATTACHMENT_NOT_FOUND;

    snprintf(path, sizeof path, "%s/message-XXXXXX.txt", outbox);
    fd = mkstemps(path, 4);
    if (fd < 0 || (f = fdopen(fd, "w")) == NULL)
        return MAPI_E_FAILURE;
    fprintf(f, "Subject: %s\n", msg->subject ? msg->subject : "");
    for (i = 0; i < msg->fileCount; i++)
        fprintf(f, "Attachment: %s\n", msg->files[i].pathName);
    return fclose(f) == 0 ? SUCCESS_SUCCESS : MAPI_E_FAILURE;
}
