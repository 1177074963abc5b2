/*
 * Singleton task that blurs a loaded texture on the GPU. Initialize must run after EVEGpuSupport
 * has its device and content manager, because it copies both. Perform then borrows two pooled
 * render targets, copies the texture into one, runs the box blur pass between them and debug-draws
 * the first target.
 */
using System.Runtime;
using EVE.EVEShaders;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;



namespace EVE.EVEGpgpu
{
    public class EVEGpTask_Blur : EVEGpTask
    {
        private static readonly EVEGpTask_Blur instance = new EVEGpTask_Blur();
        private Texture2D initialTexture;

        private GraphicsDevice currentProcessor;

        public static EVEGpTask_Blur Instance { get { return instance; } }
        public override void Perform()
        {
            RTData rt1 = RTManager.Instance.requestRT(SurfaceFormat.Color, 800, 600);
            RTData rt2 = RTManager.Instance.requestRT(SurfaceFormat.Color, 800, 600);
            
            // Looks the kernel up by the name Initialize registered it under.
            computeKernel = EVEShaderManager.GetShader("GPGPU_Blur") as EVEGpKernel;

            computeKernel.myEffect.Parameters["fullTexel"].SetValue(1f / 256f);
            
            computeKernel.PerformCopy(currentProcessor, initialTexture, rt1.RT);
            computeKernel.CalculateSingleKernel(currentProcessor, "BoxBlur3x3", rt2.RT, rt1.RT);
            computeKernel.PerformDebugDraw(currentProcessor, "CopyArray", rt1.RT);

            // Clearing the locks returns both targets to the pool; without this each Perform would
            // allocate two more 800x600 targets.
            rt1.Lock = false;
            rt2.Lock = false;
        }

        public override void Initialize()
        {
            computeKernel = new EVEGpKernel("Content/Shaders/GPGPU/GPGPU_Blur");
            EVEShaderManager.AddKernel("GPGPU_Blur", computeKernel);
            currentProcessor = EVEGpuSupport.Instance.currentProcessor;
            initialTexture = EVEGpuSupport.Instance.cManager.Load<Texture2D>("Content/Textures/TW_SHOT");
        }
    }
}
