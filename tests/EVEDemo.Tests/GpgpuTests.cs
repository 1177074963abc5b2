/*
 * Tests the task list of the EVEGpuSupport singleton, the blur task and RTManager's pool of render
 * targets. The singletons keep tasks and targets between tests, so the constructor empties the
 * task list before initializing, and tests unlock the targets they take.
 */
using EVE.EVEGpgpu;
using EVE.EVEShaders;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace EVEDemo.Tests
{
    // The GPGPU tasks, the blur and the render-target pool
    public class GpgpuTests
    {
        /// <summary>
        /// Counts its Perform calls, so a test can see how often the task list ran it.
        /// </summary>
        private class CountingTask : EVEGpTask
        {
            public int Performed;
            public override void Perform() { Performed++; }
            public override void Initialize() { }
        }

        private readonly GraphicsDevice device = new GraphicsDevice();

        public GpgpuTests()
        {
            EVEGpuSupport.Instance.deleteAllTasks();
            EVEGpuSupport.Instance.initialize(device, new ContentManager());
        }

        [Fact]
        public void ComputeTaskPerformsEachTaskAdded()
        {
            CountingTask first = new CountingTask();
            CountingTask second = new CountingTask();
            EVEGpuSupport.Instance.addTask(first);
            EVEGpuSupport.Instance.addTask(second);
            // Both tasks run once. After first is deleted only second runs, giving counts of 1 and
            // 2, and after deleting all tasks nothing runs.
            EVEGpuSupport.Instance.computeTask();
            EVEGpuSupport.Instance.deleteTask(first);
            EVEGpuSupport.Instance.computeTask();
            Assert.Equal(1, first.Performed);
            Assert.Equal(2, second.Performed);

            EVEGpuSupport.Instance.deleteAllTasks();
            EVEGpuSupport.Instance.computeTask();
            Assert.Equal(2, second.Performed);
            Assert.Same(device, EVEGpuSupport.Instance.currentProcessor);
        }

        [Fact]
        public void TheBlurRunsOnTwoRenderTargetsAndReleasesThem()
        {
            // Initializing is expected to register the blur kernel under GPGPU_Blur.
            EVEGpKernel kernel = EVEShaderManager.GetShader("GPGPU_Blur") as EVEGpKernel;
            Assert.NotNull(kernel);

            EVEGpuSupport.Instance.addTask(EVEGpTask_Blur.Instance);
            EVEGpuSupport.Instance.computeTask();
            Assert.Equal("CopyArray", kernel.myEffect.CurrentTechnique.Name);

            // Taking two 800 by 600 Color targets and unlocking them leaves them free in the pool.
            // The test expects the same two back after the blur runs, so the blur must hand back
            // the targets it takes.
            RTData first = RTManager.Instance.requestRT(SurfaceFormat.Color, 800, 600);
            RTData second = RTManager.Instance.requestRT(SurfaceFormat.Color, 800, 600);
            first.Lock = false;
            second.Lock = false;
            EVEGpuSupport.Instance.computeTask();
            Assert.Same(first, RTManager.Instance.requestRT(SurfaceFormat.Color, 800, 600));
            Assert.Same(second, RTManager.Instance.requestRT(SurfaceFormat.Color, 800, 600));
            first.Lock = false;
            second.Lock = false;
            EVEGpuSupport.Instance.deleteAllTasks();
        }

        [Fact]
        public void ThePoolReusesOnlyAnUnlockedTargetOfTheSameSizeAndFormat()
        {
            // The size is requested by no other test. A new target comes back locked, so while it
            // stays locked an equal request gets a different one.
            RTData target = RTManager.Instance.requestRT(SurfaceFormat.Color, 17, 19);
            Assert.True(target.Lock);
            Assert.Equal(17, target.RT.Width);
            Assert.Equal(19, target.RT.Height);
            Assert.NotSame(target, RTManager.Instance.requestRT(SurfaceFormat.Color, 17, 19));

            target.Lock = false;
            // Once it is unlocked, only an exact match of format, width and height returns it;
            // swapped width and height do not count.
            Assert.NotSame(target, RTManager.Instance.requestRT(SurfaceFormat.Single, 17, 19));
            Assert.NotSame(target, RTManager.Instance.requestRT(SurfaceFormat.Color, 19, 17));
            Assert.Same(target, RTManager.Instance.requestRT(SurfaceFormat.Color, 17, 19));
        }
    }
}
