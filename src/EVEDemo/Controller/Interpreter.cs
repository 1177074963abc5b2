using System.Collections.Generic;

/// <summary>
/// Parses script files into C# pieces and joins them into the source of one class
/// </summary>
public class Interpreter
{
    public const string ClassName = "EVEScript";

    public static SymbolTable.CSymbolTable mST = new SymbolTable.CSymbolTable();

    /// <summary>
    /// These lists are static and never cleared here, so each parse adds to what earlier parses
    /// left.
    /// </summary>
    public static List<string> mCSCodeFields = new List<string>();
    public static List<string> mCSCodeMethods = new List<string>();
    public static List<string> mCSCodeUpdate = new List<string>();
    public static List<string> mCSCodeInitialize = new List<string>();

    // Entries go to the symbol table, a main script to the code lists
    public static void ParseFile(string fileName)
    {
        // Errors found in actions throw out of Parse. Syntax errors are only written to standard
        // error.
        Parser parser = new Parser();
        parser.scanner = new Parser.Scanner(fileName);
        parser.Parse();
    }

    public static string GetCSCode()
    {
        // Output order is fields, methods, Initialize, then the Update code. For example, one
        // parsed main script gives its constants and variables, its functions, an empty Initialize
        // and Update.
        return "public class " + ClassName + "\n{\n" +
            string.Concat(mCSCodeFields) +
            string.Concat(mCSCodeMethods) +
            "public void Initialize (){\n" + string.Concat(mCSCodeInitialize) + "\n}\n" +
            string.Concat(mCSCodeUpdate) +
            "}\n";
    }
}
