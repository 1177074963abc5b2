using System;
using System.Diagnostics;
using System.IO;
using SymbolTable;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace EVEDemo.Tests
{
    // The start, the lexer, entries, the translation to C# and the run-time compiler
    public class ScriptTests : IDisposable
    {
        private static readonly string binDir = AppDomain.CurrentDomain.BaseDirectory;
        private readonly string tempDir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public ScriptTests()
        {
            Directory.CreateDirectory(tempDir);
            // ParseFile only appends, so without this reset GetCSCode would carry the previous
            // test's code.
            Interpreter.mST = new CSymbolTable();
            Interpreter.mCSCodeFields.Clear();
            Interpreter.mCSCodeMethods.Clear();
            Interpreter.mCSCodeUpdate.Clear();
            Interpreter.mCSCodeInitialize.Clear();
        }

        public void Dispose()
        {
            Directory.Delete(tempDir, true);
        }

        private string Write(string text)
        {
            string path = Path.Combine(tempDir, Path.GetRandomFileName());
            File.WriteAllText(path, text);
            return path;
        }

        private string Translate(string script)
        {
            // Entries come first so that actions such as camera_translate are known when the main
            // script is parsed.
            Interpreter.ParseFile(Path.Combine(binDir, "EVEExposer.entries"));
            Interpreter.ParseFile(Write(script));
            return Interpreter.GetCSCode();
        }

        private int Run(string script, out string output, string entries = null)
        {
            // The program parses its own entries file and then each argument in order, so an extra
            // entries file goes ahead of the script; the quotes keep paths with spaces whole.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(binDir, "EVEDemo.exe") + "\" " +
                (entries == null ? "" : "\"" + Write(entries) + "\" ") + "\"" + Write(script) + "\"");
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            using (Process process = Process.Start(start))
            {
                output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        [Fact]
        public void TheStartCompilesAndRunsAScript()
        {
            string output;
            // The program prints the class before compiling it, so the test searches its output.
            // Real becomes float, a to loop counts up with <=, and named arguments are passed by
            // position, with an f added to real literals.
            int exitCode = Run("var int i;\nvar int total;\nvar real step;\n<main>\ntotal = 0;\nstep = 1.5;\n" +
                "for i = 1 to 3 do {\n  total = total + i;\n  camera_translate x = step, y = 0.0, z = 2.0;\n}\npost_add_sobel;\n</main>\n", out output);

            Assert.True(exitCode == 0, output);
            Assert.Contains("public class EVEScript", output);
            Assert.Contains("float step;", output);
            Assert.Contains("for( i = 1; i<=3; i++)", output);
            Assert.Contains(" EVEDemo.EVEExposer.CAMERA_TRANSLATE ( step, 0.0f, 2.0f);", output);

            // A warning (here an obsolete method) does not stop the compiling
            exitCode = Run("var int i;\n<main>\nthread_id;\n</main>\n", out output,
                "<thread_id>\n<inparams>\n</inparams>\n<codename>\"System.AppDomain.GetCurrentThreadId\";</codename>\n</action>\n");
            Assert.True(exitCode == 0, output);
        }

        [Theory]
        [InlineData("var int i;\n<main>\nj = 1;\n</main>\n", "variable not declared")]
        [InlineData("var int a;\nvar int a;\n<main>\n</main>\n", "Compilation Errors!!")]
        public void TheStartPrintsAnErrorAndExitsWithOne(string script, string message)
        {
            string output;
            Assert.Equal(1, Run(script, out output));
            Assert.Contains(message, output);
        }

        [Fact]
        public void TheScannerTurnsTextIntoTokens()
        {
            // Keywords and identifiers come back in lower case, and both comment forms are
            // skipped, even a long one. A string keeps its quotes, < and > are relational tokens,
            // and </ is a token of its own.
            Parser.Scanner scanner = new Parser.Scanner(Write("Var /**/ MyVar_2 /** " + new string('x', 130) +
                " **/ 12 1.5 \"Hi There\" < </ > = + * ; , ( ) { } !\n"));
            Tokens[] expected = { Tokens.qKeyVar, Tokens.qIdentifier, Tokens.qValInt, Tokens.qValReal, Tokens.qValString,
                Tokens.qRel, Tokens.qXml, Tokens.qRel, Tokens.qSet, Tokens.qAdd, Tokens.qMul, Tokens.qSemicolon, Tokens.qComma,
                Tokens.qLeft1, Tokens.qRight1, Tokens.qLeft5, Tokens.qRight5, Tokens.qNot, Tokens.EOF };
            string[] values = { "var", "myvar_2", "12", "1.5", "\"Hi There\"", "<", "</", ">", "=", "+", "*", ";", "," };

            for (int i = 0; i < expected.Length; i++)
            {
                Assert.Equal(expected[i], (Tokens)scanner.yylex());
                if (i < values.Length)
                    Assert.Equal(values[i], scanner.yylval.value);
            }
        }

        [Fact]
        public void EntriesBecomeRecordsWithTheirParametersInOrder()
        {
            // Two entries in the file's format: a name tag, typed parameters with an optional
            // default inside inparams, then the codename string and a closing action tag.
            Interpreter.ParseFile(Write("<move>\n<inparams>\nx real = 1.5;\nlabel string;\n</inparams>\n" +
                "<codename>\"Demo.Mover.MOVE\";</codename>\n</action>\n" +
                "<stop>\n<inparams>\n</inparams>\n<codename>\"Demo.Mover.STOP\";</codename>\n</action>\n"));

            // The record lists the parameters in order, then codename as one more variable, so the
            // entry without parameters has a count of 1.
            CRecordInfo move = (CRecordInfo)Interpreter.mST.Get("move");
            Assert.Equal(new[] { "x", "label", "codename" }, new[] { ((CVarInfo)move.VarList[0]).Ident, ((CVarInfo)move.VarList[1]).Ident, ((CVarInfo)move.VarList[2]).Ident });
            Assert.Equal(EVarType.VT_Real, ((CVarInfo)move.VarList[0]).VarType);
            Assert.Equal(1.5f, ((CVarInfo)move.VarList[0]).RealVal);
            Assert.Equal(EVarType.VT_String, ((CVarInfo)move.VarList[1]).VarType);
            Assert.Equal("\"Demo.Mover.MOVE\"", ((CVarInfo)move.VarList[2]).StringVal);

            CRecordInfo stop = (CRecordInfo)Interpreter.mST.Get("stop");
            Assert.Equal(1, stop.VarCount);
            Assert.Null(Interpreter.mST.Get("go"));
        }

        [Fact]
        public void AMainScriptBecomesOneCSharpClass()
        {
            // Each construct maps to C#: a const real becomes a float with an f suffix and the
            // function tag becomes a public method. Mod and div become % and /, not, and and or
            // become !, && and ||, and downto becomes a loop counting down with >=. Parenthesized
            // groups gain spaces, comments are dropped, and Initialize holds only a placeholder.
            string code = Translate("const real speed = 2.5;\nvar int i;\nvar int n = 4;\nvar bool ok;\nvar real r;\n" +
                "<function twice, int, int a>\nvar int b;\nb = a * 2;\nreturn b;\n</function>\n" +
                "<main>\n/* start */\nr = 1.5; /* real */\nok = !ok and (true or false);\ni = 7 mod 2;\ni = 9 div 2;\n" +
                "for i = n downto 1 do\nn = (n - i) / 2;\n" +
                "camera_rotate x = 0.0, y = 1.0, z = 0.0, a = speed;\n</main>\n");

            Assert.Contains("float speed = 2.5f;\nint i;\nint n = 4;\nbool ok;\nfloat r;\n", code);
            Assert.Contains("public int twice( int a){\nint b;\nb = a * 2;\nreturn b;\n}\n", code);
            Assert.Contains("public void Initialize (){\n/*not yet*/\n}\n", code);
            Assert.Contains("public void Update (){\nr = 1.5f;\nok = !ok &&  ( true || false ) ;\ni = 7 % 2;\ni = 9 / 2;\n" +
                "for( i = n; i>=1; i--)\nn =  ( n - i )  / 2;\n" +
                " EVEDemo.EVEExposer.CAMERA_ROTATE ( 0.0f, 1.0f, 0.0f, speed);\n", code);
            // Constants also go into the symbol table with their value and a const flag.
            Assert.Equal(2.5f, ((CVarInfo)Interpreter.mST.Get("speed")).RealVal);
            Assert.True(((CVarInfo)Interpreter.mST.Get("speed")).IsConst);
        }

        [Theory]
        [InlineData("j = 1;", "variable not declared")]
        [InlineData("i = 1.5;", "variable not declared")]
        [InlineData("i = k;", "variable undeclared")]
        [InlineData("i = 1 + 1.5;", "Wrong type")]
        [InlineData("i = 7 mod r;", "Wrong type")]
        [InlineData("i = !\"x\";", "Wrong type used")]
        [InlineData("camera_translate y = 1.0, x = 1.0, z = 1.0;", "bad parameter")]
        [InlineData("camera_add cameralabel = 1;", "bad parameter")]
        [InlineData("for r = 1 to 2 do ;", "bad type in for loop")]
        [InlineData("i = = 1;", "Compilation asfsdfsdferror")]
        public void TheTranslationRejectsBadScripts(string instruction, string message)
        {
            // Each instruction goes into a main script that declares int i and real r, and the
            // message is compared exactly, so these tests pin the wording the translation throws.
            Exception e = Assert.ThrowsAny<Exception>(() => Translate("var int i;\nvar real r;\n<main>\n" + instruction + "\n</main>\n"));
            Assert.Equal(message, e.Message);
        }

        [Fact]
        public void TheCompilerRunsStaticAndInstanceMethods()
        {
            // Execute is expected to pass arguments to a static method, to call an instance method
            // as well, and to return what the method returns.
            Assert.Equal(42, CodeCompiler.Execute(typeof(Target).Assembly, typeof(Target).FullName, "Twice", new object[] { 21 }));
            Assert.Equal("instance", CodeCompiler.Execute(typeof(Target).Assembly, typeof(Target).FullName, "Name"));
        }
    }

    /// <summary>
    /// A public class whose methods the compiler test calls by name.
    /// </summary>
    public class Target
    {
        public static int Twice(int x) { return 2 * x; }
        public string Name() { return "instance"; }
    }
}
