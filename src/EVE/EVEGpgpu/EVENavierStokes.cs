/*
 * Holds nothing but one shared instance, made by its static initializer.
 */
namespace EVE.EVEGpgpu
{
    public sealed class EVENavierStokes
    {
        private static readonly EVENavierStokes instance = new EVENavierStokes();
        public static EVENavierStokes Instance { get { return instance; } }
    }
}
