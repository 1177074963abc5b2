/*
 * Holds symbol-table entries for a small scripting language: an abstract base with an identifier
 * and a symbol kind, variable, record and function entries built on it, and a table keyed by
 * identifier. Records and functions keep lists of CVarInfo entries, and their add methods set each
 * variable's Owner and bump a count kept beside the list. Type names arrive as strings, are
 * upper-cased before matching, and become VT_NotDefined when unknown. A variable carries one value
 * slot per type, and SetVal parses text into the slot its type argument picks.
 */
using System;
using System.Collections;

namespace SymbolTable
{
    public abstract class ISymbolStructure
    {
        /// <summary>
        /// Defaults to ST_NotDefined with the one-argument constructor and can be changed later
        /// through SymbolType.
        /// </summary>
        private ESymbolType mSymbolType;
        private string mIdentifier;

        /// <summary>
        /// CFuncInfo uses this constructor, so a function entry reports ST_NotDefined until its
        /// SymbolType is set.
        /// </summary>
        public ISymbolStructure(string _ident)
        {
            mIdentifier = _ident;

            mSymbolType = ESymbolType.ST_NotDefined;
        }

        public ISymbolStructure(string _ident, ESymbolType _st)
        {
            mIdentifier = _ident;
            mSymbolType = _st;
        }

        virtual public ESymbolType SymbolType
        {
            set
            {
                mSymbolType = value;
            }
            get
            {
                return mSymbolType;
            }
        }

        /// <summary>
        /// Fixed at construction; CSymbolTable uses it as the key.
        /// </summary>
        virtual public string Ident
        {
            get
            {
                return mIdentifier;
            }
        }

    }


    public class CVarInfo : ISymbolStructure
    {
        private EVarType mVarType;
        private DecLvl mDeclarationLvl;
        private ISymbolStructure mOwner;

        /// <summary>
        /// Separate storage per type; which one holds the value is up to the caller, since the
        /// setters do not check VarType.
        /// </summary>
        char valChar;
        int valInt;
        string valString;
        float valReal;
        bool valBool;

        private bool mConstFlag;    // Is it const variable
        private bool mArgFlag;

        /// <summary>
        /// Types without a case here, VT_Char and VT_NotDefined, leave every slot unchanged.
        /// bool.Parse accepts only true or false in any letter case and throws FormatException
        /// otherwise; int.Parse uses the current culture.
        /// </summary>
        public void SetVal(string _val, EVarType _vt)
        {
            switch (_vt)
            {
                case EVarType.VT_Bool:
                    BoolVal = bool.Parse(_val);
                    break;
                case EVarType.VT_String:
                    StringVal = _val;
                    break;
                case EVarType.VT_Int:
                    IntVal = int.Parse(_val);
                    break;
                case EVarType.VT_Real:
                    // Strips every trailing f, so the literal 1.5f parses as 1.5.
                    _val = _val.TrimEnd('f');
                    // Parsed with the invariant culture, so the decimal point is always a dot; the
                    // double is then narrowed to float, losing digits past about seven.
                    RealVal = (float)Double.Parse(_val, System.Globalization.CultureInfo.InvariantCulture);
                    break;
            } //switch
        }


        public float RealVal
        {
            set
            {
                valReal = value;
            }
            get
            {
                return valReal;
            }
        }

        public char CharVal
        {
            set
            {
                valChar = value;
            }
            get { return valChar; }
        }

        public string StringVal
        {
            set { valString = value; }
            get { return valString; }
        }

        public bool BoolVal
        {
            set { valBool = value; }
            get { return valBool; }
        }
        public int IntVal
        {
            set { valInt = value; }
            get { return valInt; }
        }

        public CVarInfo(string _ident, string _vartype)
            : base(_ident, ESymbolType.ST_Var)
        {
            // A new variable is not const, not a parameter, has no owner and sits at DL_Main until
            // changed through its properties or an add method.
            mOwner = null;
            mConstFlag = false;
            mArgFlag = false;
            mDeclarationLvl = DecLvl.DL_Main;

            // Upper-casing makes int, Int and INT all map to VT_Int.
            _vartype = _vartype.ToUpper();

            switch (_vartype)
            {
                case "INT":
                    mVarType = EVarType.VT_Int;
                    break;
                case "BOOL":
                    mVarType = EVarType.VT_Bool;
                    break;
                case "STRING":
                    mVarType = EVarType.VT_String;
                    break;
                case "REAL":
                    mVarType = EVarType.VT_Real;
                    break;
                case "CHAR":
                    mVarType = EVarType.VT_Char;
                    break;
                default:
                    mVarType = EVarType.VT_NotDefined;
                    break;
            } // switch
        }



        public EVarType VarType
        {
            get
            {
                return mVarType;
            }
        }


        // Is it const variable
        public bool IsConst
        {
            set
            {
                mConstFlag = value;
            }
            get
            {
                return mConstFlag;
            }
        }

        // Ako je true - argument je funkcije
        public bool IsParam
        {
            // Set to true by CFuncInfo.AddArg.
            set
            {
                mArgFlag = value;
            }
            get
            {
                return mArgFlag;
            }
        }


        // lvl of variable declaration (what is the Owner)
        public DecLvl DeclarationLvl
        {
            // CRecordInfo.AddVar sets DL_Record here; CFuncInfo.AddVar leaves the level as it was.
            set
            {
                mDeclarationLvl = value;
            }
            get
            {
                return mDeclarationLvl;
            }
        }

        // The owner of variable
        public ISymbolStructure Owner
        {
            set
            {
                // Written by the AddVar and AddArg methods of records and functions, which
                // overwrite any earlier owner.
                mOwner = value;
            }
            get
            {
                return mOwner;
            }
        }
    }



    /// <summary>
    /// A record's owner is fixed by its constructor, and it starts at DL_Entry.
    /// </summary>
    public class CRecordInfo : ISymbolStructure
    {
        private DecLvl mDeclarationLvl;
        private ArrayList mVarList;
        private ISymbolStructure mOwner;
        /// <summary>
        /// Matches mVarList.Count only while variables are added through AddVar, since VarList
        /// hands out the list itself.
        /// </summary>
        private int mVarCount;

        public CRecordInfo(string _ident, ISymbolStructure _owner)
            : base(_ident, ESymbolType.ST_Record)
        {
            mDeclarationLvl = DecLvl.DL_Entry;
            mVarCount = 0;
            mVarList = new ArrayList();
            mOwner = _owner;
        }



        public ArrayList VarList
        {
            get
            {
                return mVarList;
            }
        }


        public DecLvl DeclarationLvl
        {
            set
            {
                mDeclarationLvl = value;
            }
            get
            {
                return mDeclarationLvl;
            }
        }


        public ISymbolStructure Owner
        {
            get
            {
                return mOwner;
            }
        }

        /// <summary>
        /// No check for a repeated identifier; a second variable with the same name is kept, and
        /// GetVar returns the first.
        /// </summary>
        public void AddVar(CVarInfo _var)
        {
            _var.Owner = this;
            _var.DeclarationLvl = DecLvl.DL_Record;
            mVarList.Add(_var);
            mVarCount++;
        }

        public CVarInfo GetVar(string _ident)
        {
            // Linear search with case-sensitive ordinal comparison; null when nothing matches.
            foreach (CVarInfo varr in mVarList)
            {
                if (_ident == varr.Ident)
                    return varr;
            }
            return null;
        }


        public int VarCount
        {
            get
            {
                return mVarCount;
            }
        }
    }


    public class CFuncInfo : ISymbolStructure
    {
        private int mVarCount;
        /// <summary>
        /// Locals and arguments are kept apart; an argument added by AddArg does not appear in
        /// Vars.
        /// </summary>
        private ArrayList mLocals;   /* List of all variables */
        private EVarType mRetType;
        private int mArgsCount;
        private ArrayList mArgs; /* List of all its arguments */

        /// <summary>
        /// The return type string is mapped the same way as a CVarInfo type name.
        /// </summary>
        public CFuncInfo(string _ident, string _retType)
            : base(_ident)
        {
            mVarCount = 0;
            mArgsCount = 0;
            mArgs = new ArrayList();
            mLocals = new ArrayList();

            _retType = _retType.ToUpper();

            switch (_retType)
            {
                case "INT":
                    mRetType = EVarType.VT_Int;
                    break;
                case "BOOL":
                    mRetType = EVarType.VT_Bool;
                    break;
                case "STRING":
                    mRetType = EVarType.VT_String;
                    break;
                case "REAL":
                    mRetType = EVarType.VT_Real;
                    break;
                case "CHAR":
                    mRetType = EVarType.VT_Char;
                    break;
                default:
                    mRetType = EVarType.VT_NotDefined;
                    break;
            } // switch

        }

        public int GetVarCount
        {
            get
            {
                return mVarCount;
            }
        }

        public int GetArgCount
        {
            get
            {
                return mArgsCount;
            }
        }



        public EVarType RetType
        {
            get
            {
                return mRetType;
            }
        }


        public ArrayList Vars
        {
            get
            {
                return mLocals;
            }
        }


        public ArrayList Arguments
        {
            get
            {
                return mArgs;
            }
        }

        public void AddVar(CVarInfo _var)
        {
            _var.Owner = this;
            // Locals keep their declaration level and IsParam flag; only Owner changes.
            mVarCount++;
            mLocals.Add(_var);
        }

        public void AddArg(CVarInfo _var)
        {
            _var.Owner = this;
            _var.IsParam = true;
            mArgsCount++;
            // Arguments stay in the order AddArg was called, which is their position in the list.
            mArgs.Add(_var);
        }


    }

    public class CSymbolTable
    {
        private Hashtable mSymbols = new Hashtable();

        // A symbol added under a name already held replaces it
        public void Add(ISymbolStructure _symbol)
        {
            mSymbols[_symbol.Ident] = _symbol;
        }

        // The symbol, or null when there is none
        public ISymbolStructure Get(string _ident)
        {
            // Hashtable returns null for a missing key, and the cast passes null through; lookup
            // is case-sensitive.
            return (ISymbolStructure)mSymbols[_ident];
        }
    }

    public enum DecLvl
    {
        /// <summary>
        /// DL_Main is the default for variables, DL_Entry for records, and DL_Record is set by
        /// CRecordInfo.AddVar.
        /// </summary>
        DL_Main = 0,
        DL_Entry = 1,
        DL_Function = 2,
        DL_Record = 3
    }

    public enum ESymbolType
    {
        /// <summary>
        /// CVarInfo sets ST_Var and CRecordInfo ST_Record; the one-argument base constructor gives
        /// ST_NotDefined.
        /// </summary>
        ST_Var = 0,
        ST_Func = 1,
        ST_Action = 2,
        ST_Record = 3,
        ST_NotDefined = 4
    }

    public enum EVarType
    {
        /// <summary>
        /// VT_NotDefined is what unknown type names map to.
        /// </summary>
        VT_Int = 0,
        VT_Real = 1,
        VT_Char = 2,
        VT_Bool = 3,
        VT_String = 4,
        VT_NotDefined = 5
    }
}
