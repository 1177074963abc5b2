/*
 * Sets up the engine, then turns scripts into C# and runs that once. The GPU support gets its
 * device and content manager before any shader loads, a camera labelled main is made active and
 * EVEExposer's objects are set up. The entries file beside the executable is parsed ahead of the
 * scripts named on the command line. The joined class is printed, compiled and its Update called,
 * and then the blur task runs.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Reflection;
using EVE.EVECameras;
using EVE.EVEGpgpu;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EVEDemo
{
    // Runs the scripts named on the command line for one frame of the engine
    public class Program
    {
        public static int Main(string[] args)
        {
            // Declared outside the try so the catch can print the compiler's errors when compiling
            // fails.
            CompilerResults cr = null;
            try
            {
                GraphicsDevice device = new GraphicsDevice();
                EVEGpuSupport.Instance.initialize(device, new ContentManager());

                EVECameraManager.AddCamera(new EVECamera(device.Viewport), "main");
                EVECameraManager.SetActiveCamera("main");

                EVEExposer.SetupExposedObjects();

                Interpreter.ParseFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "EVEExposer.entries"));
                foreach (string fileName in args)
                    Interpreter.ParseFile(fileName);

                string source = Interpreter.GetCSCode();
                Console.WriteLine(source);
                Assembly script = CodeCompiler.CompileCode(source, ref cr);
                CodeCompiler.Execute(script, Interpreter.ClassName, "Update");

                EVEGpuSupport.Instance.addTask(EVEGpTask_Blur.Instance);
                EVEGpuSupport.Instance.computeTask();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                if (cr != null)
                    foreach (CompilerError error in cr.Errors)
                        Console.Error.WriteLine(error);
                return 1;
            }
            return 0;
        }
    }
}
