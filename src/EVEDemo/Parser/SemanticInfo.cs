/// <summary>
/// Pairs a token id with its text; SemInfo pairs a value string with an EVarType.
/// </summary>
public struct SemanticInfo
{
    public int tokenId;
    public string tokenVal;
}

namespace SymbolTable
{
    public struct SemInfo
    {
        public string value;
        public EVarType type;
    }
}
