/* Stand-in for Windows' GDI (gdi32.dll), which is not rebuilt here. Mono maps gdi32.dll to
 * libgdiplus, which has no AddFontMemResourceEx; Calriren.Win.Motif.Glide.dll.config maps it to
 * this library instead. GlideFont already loads the font through a PrivateFontCollection, so
 * registering it with GDI as well needs no work here: the call reports one font and a handle. */
#include <stdint.h>

void *AddFontMemResourceEx(void *pbFont, uint32_t cbFont, void *pdv, uint32_t *pcFonts)
{
    (void)cbFont;
    (void)pdv;
    *pcFonts = 1;
    return pbFont;
}
