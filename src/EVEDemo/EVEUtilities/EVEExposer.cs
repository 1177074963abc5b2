using EVE;
using EVE.EVECameras;
using EVE.EVEShaders;
using EVE.EVEOctrees;
using EVE.EVELights;
using Microsoft.Xna.Framework;

namespace EVEDemo
{
    // Class EVEExposer exposes the necessary functinality of the EVE engine to the script parser
    public class EVEExposer
    {
        /// <summary>
        /// Each effect is loaded from its path under Content/Shaders and registered under a name
        /// matching its file name.
        /// </summary>
        public static void SetupExposedObjects()
        {
            // Instantiate the post-process shaders
            EVEPostProc inverse = new EVEPostProc("Content/Shaders/Inverse");
            EVEShaderManager.AddPostProc("Inverse", inverse);

            EVEPostProc basicPost = new EVEPostProc("Content/Shaders/BasicPost");
            EVEShaderManager.AddPostProc("BasicPost", basicPost);

            EVEPostProc sobel = new EVEPostProc("Content/Shaders/Sobel");
            EVEShaderManager.AddPostProc("Sobel", sobel);

            EVEPostProc gBlur = new EVEPostProc("Content/Shaders/GBlur");
            EVEShaderManager.AddPostProc("GBlur", gBlur);

            EVEPostProc deSat = new EVEPostProc("Content/Shaders/DeSaturate");
            EVEShaderManager.AddPostProc("DeSaturate", deSat);

        }

        #region postprocesses
        public static void POST_CLEAR()
        {
            EVEShaderManager.ClearPost();
        }

        public static void POST_ADD_INVERSE()
        {
            EVEShaderManager.AddToPost("Inverse");
        }

        public static void POST_ADD_SOBEL()
        {
            EVEShaderManager.AddToPost("Sobel");
        }

        public static void POST_ADD_GBLUR()
        {
            EVEShaderManager.AddToPost("GBlur");
        }

        public static void POST_ADD_DESAT()
        {
            EVEShaderManager.AddToPost("DeSaturate");
        }
        #endregion

        #region camera
        public static void CAMERA_TRANSLATE(float x, float y, float z)
        {
            // Moves the active camera by the given offset; CAMERA_SETPOS instead sets an absolute
            // position.
            EVECameraManager.ActiveCamera.Translate(new Vector3(x, y, z));
        }

        public static void CAMERA_ROTATE(float x, float y, float z, float a)
        {
            // x, y and z are packed into one vector and a is passed on separately.
            EVECameraManager.ActiveCamera.Rotate(new Vector3(x, y, z), a);
        }

        public static void CAMERA_REVOLVE(float xt, float yt, float zt, float x, float y, float z, float a)
        {
            // The first three floats become the first vector, the next three the second, and a is
            // passed unchanged.
            EVECameraManager.ActiveCamera.Revolve(new Vector3(xt, yt, zt), new Vector3(x, y, z), a);
        }

        public static void CAMERA_LOOKAT(float x, float y, float z)
        {
            EVECameraManager.ActiveCamera.LookAt(new Vector3(x, y, z));
        }

        public static void CAMERA_SETPOS(float x, float y, float z)
        {
            EVECameraManager.ActiveCamera.Position = new Vector3(x, y, z);
        }

        public static void CAMERA_ADD(string cameraLabel)
        {
            // The new camera takes the viewport of the currently active camera, so an active
            // camera must exist.
            EVECamera c = new EVECamera(EVECameraManager.ActiveCamera.Viewport);
            // It is stored under cameraLabel, the name CAMERA_SET later selects it by.
            EVECameraManager.AddCamera(c, cameraLabel);
        }

        public static void CAMERA_SET(string cameraLabel)
        {
            EVECameraManager.SetActiveCamera(cameraLabel);
        }
        #endregion

        #region lights
        public static void LIGHT_ADD(string lightLabel)
        {
            // A default light stored under lightLabel, the name LIGHT_SET selects it by.
            EVELight l = new EVELight();
            EVELightManager.AddLight(l, lightLabel);
        }

        public static void LIGHT_SET(string lightLabel)
        {
            EVELightManager.SetActiveLight(lightLabel);
        }

        public static void LIGHT_TRANSLATE(float x, float y, float z)
        {
            // Relative move: the offset is added to the current position, unlike LIGHT_SETPOS.
            EVELightManager.ActiveLight.Position += new Vector3(x, y, z);
        }

        public static void LIGHT_SETPOS(float x, float y, float z)
        {
            EVELightManager.ActiveLight.Position = new Vector3(x, y, z);
        }

        public static void LIGHT_SETDIFFUSE(float x, float y, float z)
        {
            EVELightManager.ActiveLight.DiffuseColor = new Vector3(x, y, z);
        }

        public static void LIGHT_SETSPECULAR(float x, float y, float z)
        {
            EVELightManager.ActiveLight.SpecularColor = new Vector3(x, y, z);
        }
        #endregion

        public static void OCT_GRID_OFF()
        {
            // A static flag, so the setting stays until OCT_GRID_ON or OCT_GRID_OFF is called
            // again.
            EVEOctreeManager.DrawOctNodes = false;
        }

        public static void OCT_GRID_ON()
        {
            EVEOctreeManager.DrawOctNodes = true;
        }
    }
}
