/*
 * Cameras keep a viewport, a position starting at the origin and a view direction starting along
 * Vector3.Forward. The manager files them by label in one static dictionary, where a repeated
 * label replaces the old camera, and ActiveCamera stays null until SetActiveCamera picks an added
 * one.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EVE.EVECameras
{
    public class EVECamera
    {
        public EVECamera(Viewport viewport)
        {
            Viewport = viewport;
            Direction = Vector3.Forward;
        }

        public Viewport Viewport { get; private set; }
        public Vector3 Position { get; set; }
        public Vector3 Direction { get; private set; }

        public void Translate(Vector3 v)
        {
            Position += v;
        }

        public void Rotate(Vector3 axis, float angle)
        {
            // Normalizing lets an axis of any length work, as CreateFromAxisAngle expects a unit
            // axis.
            Direction = Vector3.Transform(Direction, Quaternion.CreateFromAxisAngle(Vector3.Normalize(axis), angle));
        }

        public void Revolve(Vector3 target, Vector3 axis, float angle)
        {
            Quaternion rotation = Quaternion.CreateFromAxisAngle(Vector3.Normalize(axis), angle);
            // Only the offset from the target is turned: from (0,0,0) about target (5,0,0), half a
            // turn makes the offset (-5,0,0) into (5,0,0), so the position becomes (10,0,0).
            Position = target + Vector3.Transform(Position - target, rotation);
            Direction = Vector3.Transform(Direction, rotation);
        }

        public void LookAt(Vector3 target)
        {
            Direction = Vector3.Normalize(target - Position);
        }
    }

    public static class EVECameraManager
    {
        private static Dictionary<string, EVECamera> cameras = new Dictionary<string, EVECamera>();
        public static EVECamera ActiveCamera { get; private set; }

        public static void AddCamera(EVECamera camera, string label)
        {
            cameras[label] = camera;
        }

        public static void SetActiveCamera(string label)
        {
            ActiveCamera = cameras[label];
        }
    }
}
