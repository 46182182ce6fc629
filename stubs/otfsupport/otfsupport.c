/*
 * OPENTYPE FONT SUPPORT STAND-IN — a native library standing in for the vendor DLL OtfSupport.dll,
 * P/Invoked in src/Common/OtfSup.cs (GetOtfInfo, CreateOtfFont).
 *
 * That DLL lists the OpenType fonts of a Windows device context and creates GDI fonts from them;
 * neither can be had here. This library exports the same entry points and reports no OpenType
 * font: the list is empty and no font is created, so the program takes its own path for text whose
 * OpenType font is missing (the default font). The src build compiles it (cc) next to the program,
 * and src/App.config maps the DLL name to it for Mono with <dllmap>.
 */

#include <stdint.h>

/* Size of the font list (buffSize 0) or number of fonts copied: there are none. */
int32_t GetOtfInfo(void *hDC, int32_t buffSize, void *pBuff)
{
	(void)hDC;
	(void)buffSize;
	(void)pBuff;
	return 0;
}

/* Handle of the created font: none. */
int32_t CreateOtfFont(void *hDC, void *pBuff, int32_t fontSize, int32_t fontWidth, uint16_t fontStyle, double ang)
{
	(void)hDC;
	(void)pBuff;
	(void)fontSize;
	(void)fontWidth;
	(void)fontStyle;
	(void)ang;
	return 0;
}
