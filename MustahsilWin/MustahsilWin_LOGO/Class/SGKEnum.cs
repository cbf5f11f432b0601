/*
 * Nests two two-valued enums with explicit numbers, so their values stay fixed.
 */
namespace MustahsilWin_LOGO.Class
{
    public class SGKEnum
    {
        public enum EvrakTipi
        {
            Borc = 0,
            Kesinti = 1
        }

        public enum AlimOncedenmiGerceklesti
        {
            Evet = 0,
            Hayir = 1
        }



    }
}
