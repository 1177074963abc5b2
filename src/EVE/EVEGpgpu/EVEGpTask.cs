/*
 * Base for GPU work units: Initialize prepares a task and Perform runs it.
 */
using System.Runtime;

namespace EVE.EVEGpgpu
{
    public abstract class EVEGpTask
    {
        protected EVEGpKernel computeKernel;

        public abstract void Perform();
        public abstract void Initialize();
    }
}
