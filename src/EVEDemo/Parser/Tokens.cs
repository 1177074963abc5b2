/// <summary>
/// Token ids starting at 1: error is 1, EOF 2, qRel 3, and each later member one above the one
/// before it.
/// </summary>
public enum Tokens
{
    error=1,EOF,qRel=3,qIdentifier,qBool,qInt,qReal,qString,qVoid,qChar,
    qSet,qLogical,qSemicolon,qValInt,qValString,qXml,qKeyCode,qKeyParam,
    qKeyAction,qComment,qMul,qOr,qLeft1,qRight1,qNot,qValReal,qAdd,
    qKeyVar,qKeyConst,qKeyMain,qKeyFunction,qComma,qRet,qFor,qFor2,qDo,
    qLeft4,qRight4,qDot,qDot2,qIf,qThen,qElse,qKeyExtern,qLeft2,qLeft5,
    qRight2,qRight5,qERROR
}
