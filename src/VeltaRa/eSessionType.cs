/*
 * Numbers the three session kinds that TSession stores as a byte.
 */
namespace VeltaRa
{
    public enum eSessionType : int
    {
        Piezometer = 0,
        Drain = 1,
        Freeboard = 2
    }
}
