/*
 * Compiles C# source text into an in-memory assembly and calls a named method of a named class in
 * it through reflection. The overloads that take source compile it first, and every overload ends
 * in the five-argument Execute. Compilation references what the entry assembly references plus the
 * assembly holding EVEExposer, so compiled code can call the engine wrappers. An instance used for
 * non-static methods lasts beyond one call only through the callingObject a caller passes by ref.
 */
using System;
using System.CodeDom.Compiler;
using System.Reflection;
using Microsoft.CSharp;

namespace EVEDemo
{
    public delegate void AfterCompileDelegate();

    /// <summary>
    ///	Compiles C# source at runtime and executes methods from the resulting assembly
    ///</summary>
    public class CodeCompiler
    {
        #region Execute method
        /// <summary>
        /// Execution wrapper
        /// </summary>
        /// <param name="source"></param>
        /// <param name="className"></param>
        /// <param name="functionName"></param>
        /// <param name="parameters"></param>
        /// <returns></returns>
        public static object Execute(string source, string className, string functionName, object[] parameters)
        {
            // The compiler results stay local here, so a caller of this overload sees only the
            // thrown exception on failure, not the error list.
            CompilerResults cr = null;
            return Execute(CompileCode(source, ref cr), className, functionName, parameters);
        }
        public static object Execute(string source, string className, string functionName)
        {
            CompilerResults cr = null;
            return Execute(CompileCode(source, ref cr), className, functionName, null);
        }


        /// <summary>
        /// Execution
        /// </summary>
        /// <param name="a"></param>
        /// <param name="className"></param>
        /// <param name="functionName"></param>
        /// <param name="callingObject"></param>
        /// <returns></returns>
        public static object Execute(Assembly a, string className, string functionName, ref object callingObject)
        {
            // callingObject passes straight through, so an object created for an instance method
            // comes back to the caller for reuse.
            return Execute(a, className, functionName, null, ref callingObject);
        }

        // Perform the execution
        public static object Execute(Assembly a, string className, string functionName, object[] parameters, ref object callingObject)
        {
            // Stays null when the method is not found, when it returns void, or when only an
            // instance is being created.
            object objReturn = null;

            if (functionName.Length > 0)
            {
                // className needs its namespace or GetType returns null; GetMethod sees public
                // methods only and throws AmbiguousMatchException when the name is overloaded.
                Type type = a.GetType(className);
                // get the function object
                MethodInfo method = type.GetMethod(functionName);

                // if parameters is null, set an empty array
                if (parameters == null)
                    parameters = new object[0];

                // A missing method is not an error: the call just returns null.
                if (method != null)
                {
                    if (method.IsStatic)
                    {
                        // invoke function
                        objReturn = method.Invoke(null, parameters);
                    }
                    else
                    {
                        // we need to create the object first
                        if (callingObject == null)
                        {
                            // Built with the public parameterless constructor and written back
                            // through the ref, so the next call with the same variable reuses this
                            // object.
                            callingObject = type.Assembly.CreateInstance(type.FullName);
                        }
                        objReturn = method.Invoke(callingObject, parameters);
                    }
                }
            }
            else
            {
                Type type = a.GetType(className);
                callingObject = type.Assembly.CreateInstance(type.FullName);
            }

            return objReturn;
        }


        public static object Execute(Assembly assembly, string className, string functionName, object[] parameters)
        {
            object objCallingObject = null;
            // The calling object is local and discarded, so an instance method runs on a new
            // object each call.
            return Execute(assembly, className, functionName, parameters, ref objCallingObject);
        }
        public static object Execute(Assembly assembly, string className, string functionName)
        {
            object objCallingObject = null;
            return Execute(assembly, className, functionName, null, ref objCallingObject);
        }
        #endregion

        #region CompileCode
        /// <summary>
        /// This function does the actual compilation
        /// </summary>
        /// <param name="source"></param>
        /// <param name="cr"></param>
        /// <returns></returns>
        public static Assembly CompileCode(string source, ref CompilerResults cr)
        {
            #region Compiler set up
            CodeDomProvider codeProvider = new CSharpCodeProvider(); /* Compiler options */
            CompilerParameters cparams = new CompilerParameters(); /* compiler options */

            cparams.GenerateExecutable = false;
            // The assembly is loaded straight into the running process and no file is written.
            cparams.GenerateInMemory = true;
            cparams.IncludeDebugInformation = false;

            // Compiled source gets the same references as the program's entry assembly.
            AssemblyName[] arn = Assembly.GetEntryAssembly().GetReferencedAssemblies();

            foreach (AssemblyName an in arn)
            {
                if (an.Name == "Microsoft.Xna.Framework.Game")
                {
                    // XNA assemblies are referenced by the file location of the copy already
                    // loaded, not by bare name.
                    string sa = Assembly.GetAssembly(typeof(Microsoft.Xna.Framework.Game)).Location;
                    cparams.ReferencedAssemblies.Add(sa);
                }
                else
                    if (an.Name == "Microsoft.Xna.Framework")
                    {
                        string sa = Assembly.GetAssembly(typeof(Microsoft.Xna.Framework.BoundingBox)).Location;
                        cparams.ReferencedAssemblies.Add(sa);
                    }
                    else
                        cparams.ReferencedAssemblies.Add(an.Name + ".dll");

                string ss = Assembly.GetAssembly(typeof(EVEDemo.EVEExposer)).Location;
                // Makes EVEExposer's assembly visible, so compiled source can call its wrappers.
                cparams.ReferencedAssemblies.Add(ss);
            }
            // This removes the Warnings if we use //obsolete 
            // But I prefer to have warning as warning
            cparams.WarningLevel = 2;
            // Warnings are still listed in cr.Errors but do not stop the assembly from being
            // built.
            cparams.TreatWarningsAsErrors = false;

            // cr is set before the error check, so a caller passing its own cr can read the errors
            // after catching the exception.
            cr = codeProvider.CompileAssemblyFromSource(cparams, source);
            #endregion Compiler setup


            #region Errors, warnings
            if (cr.Errors.HasErrors)
            {
                throw new Exception("Compilation Errors!!");
            }
            #endregion Errors, warnings
            return cr.CompiledAssembly;
        }
        #endregion CompileCode
    }
}
