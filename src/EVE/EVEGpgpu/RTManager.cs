/*
 * Pools render targets so GPU tasks can reuse them rather than allocating new ones each run. A
 * target is handed out locked, and the caller must set Lock to false to make it available again.
 * The pool is a static list shared by every caller.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework.Graphics;

namespace EVE.EVEGpgpu
{
    public class RTData
    {
        private RenderTarget2D m_RT;
        public RenderTarget2D RT { get { return m_RT; } }
        private bool m_lock = false;
        public bool Lock { get { return m_lock; } set { m_lock = value; } }
        public bool isGoodRT(SurfaceFormat sf, int w, int h)
        {
            // A target matches only when it is free and its size and format are exact.
            if (m_RT.Width == w && m_RT.Height == h && m_RT.Format == sf && !m_lock) return true; else return false;   
        }
        public RTData(GraphicsDevice gd, int w, int h, int lvl, SurfaceFormat sF, bool isLocked) 
        {
            m_RT = new RenderTarget2D(gd, w, h, lvl, sF);
            m_lock = isLocked;            
        }
    }
    
    public sealed class RTManager
    {
        private static readonly RTManager instance = new RTManager();
        public static RTManager Instance { get { return instance; } }
        static List<RTData> RTPool = new List<RTData>();
        private GraphicsDevice currentProcessor;

        public void Initialize(GraphicsDevice gd)
        {
            currentProcessor = gd;
        }
        
        /// <summary>
        /// Returns the first free matching target, locking it. For example, two 800x600 Color
        /// requests on an empty pool create two targets; once both are unlocked, the next two
        /// requests reuse them.
        /// </summary>
        public RTData requestRT(SurfaceFormat sf, int w, int h)
        {
            foreach (RTData item in RTPool)
            {
                if (item.isGoodRT(sf, w, h))
                {
                    item.Lock = true;
                    return item;
                }
            }
            // New targets have one level and start locked, already claimed for the caller.
            RTData newRT = new RTData(currentProcessor, w, h, 1, sf, true);
            RTPool.Add(newRT);
            return newRT;                                  
        }
    }
}
