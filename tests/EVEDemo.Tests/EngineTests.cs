/*
 * Drives the engine through EVEExposer's static calls, as compiled scripts do, and checks cameras,
 * lights, the post chain and the octree flag. The managers are static, so state carries over
 * between tests, and the constructor runs again for each test, putting a fresh camera under main.
 */
using System;
using EVE.EVECameras;
using EVE.EVEGpgpu;
using EVE.EVELights;
using EVE.EVEOctrees;
using EVE.EVEShaders;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace EVEDemo.Tests
{
    // What the scripts reach through EVEExposer, set up as the start sets it up
    public class EngineTests
    {
        public EngineTests()
        {
            EVEGpuSupport.Instance.initialize(new GraphicsDevice(), new ContentManager());
            // The camera test expects a camera added by a script to be 640 wide, like this one.
            EVECameraManager.AddCamera(new EVECamera(new Viewport { Width = 640, Height = 480 }), "main");
            EVECameraManager.SetActiveCamera("main");
        }

        private static void AssertVector(float x, float y, float z, Vector3 v)
        {
            // Four decimal places absorb float residue, since a quarter turn by (float)Math.PI / 2
            // leaves values near 1e-7 instead of exact zeros.
            Assert.Equal(x, v.X, 4);
            Assert.Equal(y, v.Y, 4);
            Assert.Equal(z, v.Z, 4);
        }

        [Fact]
        public void PostProcessesAreChainedInTheOrderAdded()
        {
            EVEExposer.SetupExposedObjects();
            // Clearing first drops whatever earlier setup or tests left in the static chain.
            EVEExposer.POST_CLEAR();
            EVEExposer.POST_ADD_DESAT();
            EVEExposer.POST_ADD_INVERSE();
            EVEExposer.POST_ADD_SOBEL();
            EVEExposer.POST_ADD_GBLUR();

            Assert.Equal<EVEShader>(new[] { EVEShaderManager.GetShader("DeSaturate"), EVEShaderManager.GetShader("Inverse"),
                EVEShaderManager.GetShader("Sobel"), EVEShaderManager.GetShader("GBlur") }, EVEShaderManager.PostChain);
            EVEExposer.POST_CLEAR();
            Assert.Empty(EVEShaderManager.PostChain);
        }

        [Fact]
        public void ScriptsMoveAndSwitchCameras()
        {
            EVEExposer.CAMERA_ADD("two");
            EVEExposer.CAMERA_SET("two");
            Assert.Equal(640, EVECameraManager.ActiveCamera.Viewport.Width);
            AssertVector(0, 0, -1, EVECameraManager.ActiveCamera.Direction);

            EVEExposer.CAMERA_SETPOS(0, 0, 10);
            // From (0,0,10) towards (10,0,10) the difference is (10,0,0), normalized to (1,0,0).
            EVEExposer.CAMERA_LOOKAT(10, 0, 10);
            AssertVector(1, 0, 0, EVECameraManager.ActiveCamera.Direction);
            EVEExposer.CAMERA_TRANSLATE(1, 2, 3);
            AssertVector(1, 2, 13, EVECameraManager.ActiveCamera.Position);
            // A quarter turn about y sends (1,0,0) to (0,0,-1).
            EVEExposer.CAMERA_ROTATE(0, 1, 0, (float)Math.PI / 2);
            AssertVector(0, 0, -1, EVECameraManager.ActiveCamera.Direction);
            // Revolving about the origin turns position (1,2,13) into (13,2,-1) and direction
            // (0,0,-1) into (-1,0,0); y is unchanged because it lies along the axis.
            EVEExposer.CAMERA_REVOLVE(0, 0, 0, 0, 1, 0, (float)Math.PI / 2);
            AssertVector(13, 2, -1, EVECameraManager.ActiveCamera.Position);
            AssertVector(-1, 0, 0, EVECameraManager.ActiveCamera.Direction);

            EVEExposer.CAMERA_SET("main");
            // The constructor replaced main with a new camera at the origin, so a zero position
            // shows the moves went only to two.
            AssertVector(0, 0, 0, EVECameraManager.ActiveCamera.Position);
        }

        [Fact]
        public void CamerasTurnAboutTheirTargetOnAnyLengthOfAxis()
        {
            EVECamera camera = new EVECamera(new Viewport());
            // An axis of length 2 must act as a unit one: half a turn about (5,0,0) takes (0,0,0)
            // to (10,0,0) and direction (0,0,-1) to (0,0,1).
            camera.Revolve(new Vector3(5, 0, 0), new Vector3(0, 2, 0), (float)Math.PI);
            AssertVector(10, 0, 0, camera.Position);
            AssertVector(0, 0, 1, camera.Direction);
            // A quarter turn about x sends (0,0,1) to (0,-1,0).
            camera.Rotate(new Vector3(3, 0, 0), (float)Math.PI / 2);
            AssertVector(0, -1, 0, camera.Direction);
        }

        [Fact]
        public void ScriptsAddSwitchAndSetLights()
        {
            EVEExposer.LIGHT_ADD("sun");
            EVEExposer.LIGHT_SET("sun");
            // Adding moon must leave sun active, so the calls that follow still set sun; its
            // position ends at (1,2,3) plus (1,1,1), which is (2,3,4).
            EVEExposer.LIGHT_ADD("moon");
            EVEExposer.LIGHT_SETPOS(1, 2, 3);
            EVEExposer.LIGHT_TRANSLATE(1, 1, 1);
            EVEExposer.LIGHT_SETDIFFUSE(1, 0.5f, 0);
            EVEExposer.LIGHT_SETSPECULAR(0, 0, 1);

            EVELight sun = EVELightManager.ActiveLight;
            AssertVector(2, 3, 4, sun.Position);
            AssertVector(1, 0.5f, 0, sun.DiffuseColor);
            AssertVector(0, 0, 1, sun.SpecularColor);
            EVEExposer.LIGHT_SET("moon");
            Assert.NotSame(sun, EVELightManager.ActiveLight);
        }

        [Fact]
        public void ScriptsSwitchTheOctreeGrid()
        {
            EVEExposer.OCT_GRID_ON();
            Assert.True(EVEOctreeManager.DrawOctNodes);
            EVEExposer.OCT_GRID_OFF();
            Assert.False(EVEOctreeManager.DrawOctNodes);
        }
    }
}
