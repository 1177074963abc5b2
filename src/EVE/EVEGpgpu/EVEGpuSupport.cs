/*
 * Singleton hub for GPU compute work: it holds the graphics device and content manager, and keeps
 * an ordered list of tasks that computeTask runs in turn. initialize must be called before any
 * task runs, since tasks and RTManager read the device from here.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using EVE.EVEShaders;

namespace EVE.EVEGpgpu
{
    public sealed class EVEGpuSupport
    {
        public EVEGpuSupport() { }
        private static readonly EVEGpuSupport instance = new EVEGpuSupport();
        public static EVEGpuSupport Instance { get { return instance;} }

        public EVENavierStokes NavierStokes = EVENavierStokes.Instance;
        
        private List<EVEGpTask> taskList = new List<EVEGpTask>();
        private ContentManager m_cManager;
        public ContentManager cManager { get { return m_cManager; } }
        private GraphicsDevice m_currentProcessor;
        public GraphicsDevice currentProcessor { get { return m_currentProcessor; } }

        /// <summary>
        /// Runs tasks in insertion order; adding or deleting tasks from inside Perform would break
        /// this foreach.
        /// </summary>
        public void computeTask()
        {
            foreach (EVEGpTask task in taskList)
                task.Perform();
        }

        public void addTask(EVEGpTask newTask)
        {
            taskList.Add(newTask);
        }

        public void deleteTask(EVEGpTask delTask)
        {
            taskList.Remove(delTask);
        }

        public void deleteAllTasks()
        {
            taskList.Clear();
        }

        /// <summary>
        /// Order matters: the device and content manager are stored before the blur task's
        /// Initialize, which reads both through Instance.
        /// </summary>
        public void initialize(GraphicsDevice gD, ContentManager cM)
        {
            m_currentProcessor = gD;
            m_cManager = cM;
            RTManager.Instance.Initialize(gD);

            EVEGpTask_Blur.Instance.Initialize();
        }
    }
}
