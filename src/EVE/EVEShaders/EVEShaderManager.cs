/*
 * Each shader loads its effect through EVEGpuSupport's content manager as it is made, so that
 * manager must be initialized first. Kernels and post-processes share one name dictionary, and the
 * post chain is an ordered list filled by name.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;
using EVE.EVEGpgpu;

namespace EVE.EVEShaders
{
    public class EVEShader
    {
        public Effect myEffect;

        public EVEShader(string asset)
        {
            myEffect = EVEGpuSupport.Instance.cManager.Load<Effect>(asset);
        }
    }

    public class EVEPostProc : EVEShader
    {
        public EVEPostProc(string asset) : base(asset) { }
    }

    public static class EVEShaderManager
    {
        private static Dictionary<string, EVEShader> shaders = new Dictionary<string, EVEShader>();
        private static List<EVEPostProc> postChain = new List<EVEPostProc>();
        /// <summary>
        /// A read-only view over the live list, so it shows later additions and clears.
        /// </summary>
        public static IList<EVEPostProc> PostChain { get { return postChain.AsReadOnly(); } }

        public static void AddKernel(string name, EVEGpKernel kernel)
        {
            shaders[name] = kernel;
        }

        public static void AddPostProc(string name, EVEPostProc postProc)
        {
            shaders[name] = postProc;
        }

        public static EVEShader GetShader(string name)
        {
            return shaders[name];
        }

        public static void AddToPost(string name)
        {
            // The name is looked up when added: an unknown name throws KeyNotFoundException, and a
            // kernel's name fails the cast.
            postChain.Add((EVEPostProc)shaders[name]);
        }

        public static void ClearPost()
        {
            postChain.Clear();
        }
    }
}
