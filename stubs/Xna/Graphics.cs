// Stand-in for XNA's graphics (see Framework.cs): textures, render targets and effects hold what they are
// given; the device draws nothing.
using System;
using System.Collections.Generic;

namespace Microsoft.Xna.Framework.Graphics
{
    public enum SurfaceFormat
    {
        Color,
        Single
    }

    public enum PrimitiveType
    {
        TriangleStrip
    }

    public struct Viewport
    {
        public int Width;
        public int Height;
    }

    public struct VertexPositionTexture
    {
        public Vector3 Position;
        public Vector2 TextureCoordinate;

        public VertexPositionTexture(Vector3 position, Vector2 textureCoordinate)
        {
            Position = position;
            TextureCoordinate = textureCoordinate;
        }
    }

    public class GraphicsDevice
    {
        public GraphicsDevice()
        {
            // The viewport is fixed at 800 by 600 in this stub, while in XNA it follows the
            // device's back buffer.
            Viewport = new Viewport { Width = 800, Height = 600 };
        }

        public Viewport Viewport { get; set; }

        public void SetRenderTarget(int renderTargetIndex, RenderTarget2D renderTarget) { }

        /// <summary>
        /// Nothing is drawn in this stub, unlike XNA.
        /// </summary>
        public void DrawUserPrimitives<T>(PrimitiveType primitiveType, T[] vertexData, int vertexOffset, int primitiveCount) { }
    }

    public class Texture2D
    {
        internal Texture2D() { }
    }

    public class RenderTarget2D
    {
        private Texture2D texture = new Texture2D();

        public RenderTarget2D(GraphicsDevice graphicsDevice, int width, int height, int numberLevels, SurfaceFormat format)
        {
            Width = width;
            Height = height;
            Format = format;
        }

        public int Width { get; private set; }
        public int Height { get; private set; }
        public SurfaceFormat Format { get; private set; }

        public Texture2D GetTexture() { return texture; }
    }

    public class Effect
    {
        internal Effect()
        {
            Parameters = new EffectCollection<EffectParameter>(name => new EffectParameter());
            Techniques = new EffectCollection<EffectTechnique>(name => new EffectTechnique(name));
        }

        public EffectCollection<EffectParameter> Parameters { get; private set; }
        public EffectCollection<EffectTechnique> Techniques { get; private set; }
        public EffectTechnique CurrentTechnique { get; set; }

        public void Begin() { }
        public void End() { }
    }

    // Parameters and techniques by name, as the effect file would declare them
    public class EffectCollection<T>
    {
        private Dictionary<string, T> items = new Dictionary<string, T>();
        private Func<string, T> create;

        internal EffectCollection(Func<string, T> create)
        {
            this.create = create;
        }

        /// <summary>
        /// In this stub an unknown name makes and keeps a new item, while XNA's collections give
        /// null.
        /// </summary>
        public T this[string name]
        {
            get
            {
                T item;
                if (!items.TryGetValue(name, out item))
                    items[name] = item = create(name);
                return item;
            }
        }
    }

    public class EffectParameter
    {
        /// <summary>
        /// This stub ignores the value, while XNA stores it on the effect.
        /// </summary>
        public void SetValue(float value) { }
        public void SetValue(Texture2D value) { }
    }

    public class EffectTechnique
    {
        internal EffectTechnique(string name)
        {
            Name = name;
            Passes = new EffectPass[] { new EffectPass() };
        }

        public string Name { get; private set; }
        public EffectPass[] Passes { get; private set; }
    }

    public class EffectPass
    {
        public void Begin() { }
        public void End() { }
    }
}
