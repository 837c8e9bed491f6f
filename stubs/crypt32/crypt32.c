/* Stand-in for Windows' crypt32.dll: CryptBinaryToStringA and CryptStringToBinaryA, base64 only
   (CRYPT_STRING_BASE64, with CRYPT_STRING_NOCR/NOCRLF), as n_webservice calls them. Win32's contract. */
#include <string.h>

#define CRYPT_STRING_BASE64 0x1u
#define CRYPT_STRING_NOCR 0x80000000u
#define CRYPT_STRING_NOCRLF 0x40000000u

static const char digits[] = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";

/* Lines of 64 characters, each ended by the separator; *pcch gets the characters written without the
   NUL when the buffer holds them and the NUL, else the size needed with the NUL and FALSE (NULL: TRUE). */
int CryptBinaryToStringA(const unsigned char *bin, unsigned int cb, unsigned int flags, char *out, unsigned int *pcch)
{
    const char *sep = (flags & CRYPT_STRING_NOCRLF) ? "" : (flags & CRYPT_STRING_NOCR) ? "\n" : "\r\n";
    unsigned int chars, lines, need, i, n = 0;
    if ((flags & 0x0fffffffu) != CRYPT_STRING_BASE64 || !pcch || (!bin && cb)) return 0;
    chars = (cb + 2) / 3 * 4;
    lines = (chars + 63) / 64;
    need = chars + lines * (unsigned int)strlen(sep) + 1;
    if (!out) { *pcch = need; return 1; }
    if (*pcch < need) { *pcch = need; return 0; }
    for (i = 0; i < cb; i += 3) {
        unsigned int v = bin[i] << 16 | (i + 1 < cb ? bin[i + 1] << 8 : 0) | (i + 2 < cb ? bin[i + 2] : 0);
        out[n++] = digits[v >> 18 & 63];
        out[n++] = digits[v >> 12 & 63];
        out[n++] = i + 1 < cb ? digits[v >> 6 & 63] : '=';
        out[n++] = i + 2 < cb ? digits[v & 63] : '=';
        if (i + 3 >= cb || (i + 3) % 48 == 0) { strcpy(out + n, sep); n += (unsigned int)strlen(sep); }
    }
    out[n] = 0;
    *pcch = n;
    return 1;
}

static int value(char c)
{
    const char *p = c ? strchr(digits, c) : 0;
    return p ? (int)(p - digits) : c == '=' ? -2 : (c == ' ' || c == '\t' || c == '\r' || c == '\n') ? -3 : -1;
}

/* Skips blanks and line breaks; cch 0 means up to the NUL. A NULL buffer asks for the size. */
int CryptStringToBinaryA(const char *s, unsigned int cch, unsigned int flags, unsigned char *out,
                         unsigned int *pcb, unsigned int *pskip, unsigned int *pflags)
{
    unsigned int i, k = 0, n = 0, acc = 0, pad = 0;
    if ((flags & 0x0fffffffu) != CRYPT_STRING_BASE64 || !s || !pcb) return 0;
    if (!cch) cch = (unsigned int)strlen(s);
    for (i = 0; i < cch; i++) {                  /* first pass: check and count */
        int v = value(s[i]);
        if (v == -3) continue;
        if (v == -1 || (pad && v != -2)) return 0;
        if (v == -2) { if (k % 4 < 2) return 0; pad++; k++; continue; }
        if (k % 4) n++;
        k++;
    }
    if (k % 4 == 1 || (pad && k % 4)) return 0;
    if (out && *pcb < n) { *pcb = n; return 0; }
    if (out)
        for (i = 0, k = 0, n = 0; i < cch; i++) {
            int v = value(s[i]);
            if (v < 0) continue;
            acc = acc << 6 | (unsigned int)v;
            if (k++ % 4) out[n++] = (unsigned char)(acc >> (6 - 2 * ((k - 1) % 4)) & 0xff);
        }
    *pcb = n;
    if (pskip) *pskip = 0;
    if (pflags) *pflags = CRYPT_STRING_BASE64;
    return 1;
}
