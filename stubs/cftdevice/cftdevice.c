/*
 * CFT PRINTER DEVICE STAND-IN — a native library standing in for the vendor printer DLLs
 * CF2WRAP.dll (printer SDK, P/Invoked in src/Printing/CFTPrinterSDK.cs) and CFTAPBAR.dll
 * (bar width adjustment, P/Invoked in src/BarcodePropertyAdjuster.cs).
 *
 * The printers these DLLs drive cannot be had here. This library exports the same entry points
 * and reports that there is no CFT printer, no media and no adjustment: every call fails, no
 * printer handle is opened and no size is asked for. The program then takes its own paths for
 * "no CFT printer" and "no adjustment DLL". The src build compiles it (cc) next to the program, and
 * the program's config (src/App.config) maps both DLL names to it for Mono with <dllmap>.
 */

#include <stddef.h>
#include <stdint.h>

typedef int32_t BOOL;
typedef uint32_t DWORD;

#define FALSE 0

static void no_size(DWORD *needed)
{
	if (needed != NULL)
	{
		*needed = 0;
	}
}

/* ---- CF2WRAP.dll ---- */

BOOL CFTCheckSupportPrinter(const void *printerName)
{
	return FALSE;
}

void *CFTOpenPrinter(const void *printerName)
{
	return NULL;
}

BOOL CFTClosePrinter(void *printer)
{
	return FALSE;
}

BOOL CFTResetDC(void *dc, void *devmode)
{
	return FALSE;
}

BOOL CFTGetPrinterParameters(void *printer, DWORD parameterId, void *data, DWORD dataSize, DWORD *needed, DWORD *dataType)
{
	no_size(needed);
	if (dataType != NULL)
	{
		*dataType = 0;
	}
	return FALSE;
}

BOOL CFTSetPrinterParameters(void *printer, DWORD parameterId, void *data, DWORD dataSize, DWORD *needed)
{
	no_size(needed);
	return FALSE;
}

BOOL CFTDispCCPD(void *printer, void *window, DWORD paperSize)
{
	return FALSE;
}

BOOL CFTSetPaperInfo(void *printer, void *paperInfo)
{
	return FALSE;
}

BOOL CFTGetPaperSizePixel(void *printer, void *paperSize, void *pageSize, void *marginSize)
{
	return FALSE;
}

BOOL CFTGetPapers(void *printer, void *buffer, DWORD bufferSize, DWORD *needed)
{
	no_size(needed);
	return FALSE;
}

BOOL CFTSetDEVMODE(void *printer, void *devmode, DWORD devmodeSize, DWORD *needed)
{
	no_size(needed);
	return FALSE;
}

BOOL CFTGetDEVMODE(void *printer, void *devmode, DWORD devmodeSize, DWORD *needed)
{
	no_size(needed);
	return FALSE;
}

BOOL CFTEscapeRFID(void *printer, void *dc, void *data, DWORD dataSize, DWORD startBlock)
{
	return FALSE;
}

BOOL CFTExtEscapeRFID(void *printer, void *dc, void *data, DWORD dataSize, DWORD startBlock, void *extraArea)
{
	return FALSE;
}

BOOL CFTEscapeBase(void *printer, void *dc, DWORD escapeId, void *data, DWORD dataSize)
{
	return FALSE;
}

BOOL CFTGetPaperInfo(void *printer, DWORD paperSize, void *paperInfo)
{
	return FALSE;
}

BOOL CFTWriteTestPrint(const void *printerName, DWORD testPattern, DWORD printNum, void *paperInfo)
{
	return FALSE;
}

/* ---- CFTAPBAR.dll ---- */

BOOL CFTGetDeviceBarcodeOption(void *option, int32_t *adjustValue)
{
	if (adjustValue != NULL)
	{
		*adjustValue = 0;
	}
	return FALSE;
}

BOOL CFTGetBarcodeValue(void *target, void *corrected)
{
	return FALSE;
}
