/*
 * Runs one technique of the loaded effect as a full-screen pass. The source texture goes into the
 * effect's inputTexture parameter, and a quad covering clip space is drawn into a render target,
 * or onto the screen when the target is null. The public methods differ only in technique and in
 * where source and target come from.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using EVE.EVEShaders;

namespace EVE.EVEGpgpu
{
    public class EVEGpKernel : EVEShader
    {
        /// <summary>
        /// Corners in clip space run from -1 to 1, with texture v running downward so the top of
        /// the screen reads the top of the texture; as a triangle strip the four vertices make two
        /// triangles.
        /// </summary>
        private static readonly VertexPositionTexture[] fullScreenQuad = new VertexPositionTexture[]
        {
            new VertexPositionTexture(new Vector3(-1, 1, 0), new Vector2(0, 0)),
            new VertexPositionTexture(new Vector3(1, 1, 0), new Vector2(1, 0)),
            new VertexPositionTexture(new Vector3(-1, -1, 0), new Vector2(0, 1)),
            new VertexPositionTexture(new Vector3(1, -1, 0), new Vector2(1, 1))
        };

        public EVEGpKernel(string asset) : base(asset) { }

        public void PerformCopy(GraphicsDevice device, Texture2D source, RenderTarget2D target)
        {
            Draw(device, "CopyArray", source, target);
        }

        public void CalculateSingleKernel(GraphicsDevice device, string technique, RenderTarget2D target, RenderTarget2D source)
        {
            Draw(device, technique, source.GetTexture(), target);
        }

        public void PerformDebugDraw(GraphicsDevice device, string technique, RenderTarget2D source)
        {
            Draw(device, technique, source.GetTexture(), null);
        }

        // One full-screen pass of the technique over the source, into the target (null: the screen)
        private void Draw(GraphicsDevice device, string technique, Texture2D source, RenderTarget2D target)
        {
            myEffect.CurrentTechnique = myEffect.Techniques[technique];
            myEffect.Parameters["inputTexture"].SetValue(source);
            device.SetRenderTarget(0, target);

            myEffect.Begin();
            foreach (EffectPass pass in myEffect.CurrentTechnique.Passes)
            {
                pass.Begin();
                device.DrawUserPrimitives(PrimitiveType.TriangleStrip, fullScreenQuad, 0, 2);
                pass.End();
            }
            myEffect.End();

            // Unsetting the target sends later drawing back to the screen and, in XNA 3, lets
            // GetTexture read what was drawn.
            device.SetRenderTarget(0, null);
        }
    }
}
