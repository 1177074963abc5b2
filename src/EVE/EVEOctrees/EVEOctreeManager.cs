/*
 * One static flag, false at start, that scripts switch on and off.
 */
namespace EVE.EVEOctrees
{
    public static class EVEOctreeManager
    {
        public static bool DrawOctNodes = false;
    }
}
