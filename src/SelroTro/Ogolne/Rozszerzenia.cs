/*
 * True whenever the nullable int has a value, zero included.
 */
namespace SelroTro.Ogolne
{
    public static class Rozszerzenia
    {
        public static bool IsNotEmpty(this int? wartosc)
        {
            return wartosc.HasValue;
        }
    }
}
