/*
 * Lights hold a position and diffuse and specular colours. The manager files them by label in one
 * static dictionary, where a repeated label replaces the old light, and activating an unknown
 * label throws KeyNotFoundException.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EVE.EVELights
{
    public class EVELight
    {
        public Vector3 Position { get; set; }
        public Vector3 DiffuseColor { get; set; }
        public Vector3 SpecularColor { get; set; }
    }

    public static class EVELightManager
    {
        private static Dictionary<string, EVELight> lights = new Dictionary<string, EVELight>();
        public static EVELight ActiveLight { get; private set; }

        public static void AddLight(EVELight light, string label)
        {
            lights[label] = light;
        }

        public static void SetActiveLight(string label)
        {
            ActiveLight = lights[label];
        }
    }
}
