/*
 * Stand-in for the Intel Integrated Performance Primitives (IPP) functions that part 012
 * (DrasaBex.Aquarius.Library.ImageProc) reaches through Module1.cs: ippStaticInit (ippcore) and the
 * signal functions ippsSwapBytes_16u_I, ippsVectorRamp_64f, ippsMulC_64f_I, ippsAddC_64f_I (ipps).
 * Each does what the IPP function does. Built as libipps.so by the part's project; the library's
 * .dll.config maps ipps.dll and ippcore.dll to it.
 */
#include <stdint.h>

typedef int IppStatus;
#define ippStsNoErr 0
#define ippStsNullPtrErr (-8)
#define ippStsSizeErr (-6)

/* Selects the processor-specific code; there is one plain C version here. */
IppStatus ippStaticInit(void)
{
    return ippStsNoErr;
}

/* Reverses the byte order of each 16-bit element in place. */
IppStatus ippsSwapBytes_16u_I(uint16_t *pSrcDst, int len)
{
    if (pSrcDst == 0) return ippStsNullPtrErr;
    if (len <= 0) return ippStsSizeErr;
    for (int i = 0; i < len; i++)
        pSrcDst[i] = (uint16_t)((pSrcDst[i] << 8) | (pSrcDst[i] >> 8));
    return ippStsNoErr;
}

/* pDst[n] = offset + slope * n. */
IppStatus ippsVectorRamp_64f(double *pDst, int len, float offset, float slope)
{
    if (pDst == 0) return ippStsNullPtrErr;
    if (len <= 0) return ippStsSizeErr;
    for (int i = 0; i < len; i++)
        pDst[i] = (double)offset + (double)slope * i;
    return ippStsNoErr;
}

/* pSrcDst[n] *= val. */
IppStatus ippsMulC_64f_I(double val, double *pSrcDst, int len)
{
    if (pSrcDst == 0) return ippStsNullPtrErr;
    if (len <= 0) return ippStsSizeErr;
    for (int i = 0; i < len; i++)
        pSrcDst[i] *= val;
    return ippStsNoErr;
}

/* pSrcDst[n] += val. */
IppStatus ippsAddC_64f_I(double val, double *pSrcDst, int len)
{
    if (pSrcDst == 0) return ippStsNullPtrErr;
    if (len <= 0) return ippStsSizeErr;
    for (int i = 0; i < len; i++)
        pSrcDst[i] += val;
    return ippStsNoErr;
}
