/*
 * Splits a source file into tokens with a table-driven finite state machine. The constructor fills
 * the transition table and the set of nonterminal states. Init then loads the whole file into
 * memory as lines and resets the read position. After that, each Analize call skips whitespace and
 * walks the table one character at a time until it reaches a terminal state. ProcessTerminalState
 * turns that state into a SemanticInfo token, unreading the lookahead character where the token
 * ended on it. Analize returns an EOF token once input is exhausted, so callers loop until then.
 */
using System;
using System.IO;
using System.Collections;
using System.Text;
using System.Diagnostics;


namespace analex {
	/// <summary>
	/// Class <c> Analex </c>
	/// Implements a lexical analizer
	/// that initiates itself with a file name
	/// and then client calls to Analize() method
	/// </summary>
	class Analex {
		/// <summary>
		/// Enumeration <c>CharClass</c> contains an ennumerated list of all of the possible character classes
		/// </summary>
		private enum CharClass {
			/// <summary>
			/// The ordinal of each member is used directly as the column index of machineGraph, so
			/// the order here must match the numeric column comments in BuildMachineGraph.
			/// </summary>
			Letter, // 0
			Digit, // 1
			Dot, // 2
			Slash, // 3
			Star, 	// 4
			BackSlash, // 5
			Add, // 6
			Not, // 7
			Comma, // 8
			Colon, // 9
			Equals, // 10
			Less,	// 11
			Greater,	// 12
			RBracketL, // 13
			RBracketR,	// 14
			SBracketL,	// 15
			SBracketR,	// 16
			CBracketL,	// 17
			CBracketR,	// 18
			Underline,	// 19
			Semicolon,		// 20
			Quotation,	// 21
			Others,	// 22	
			Eof	// 23
		};

		/// <summary>
		/// Enumeration <c>State</c> contains all of the states
		/// </summary>
		private enum State {
			/// <summary>
			/// States s0 through s13 (ordinals 0 to 13) are the rows of machineGraph and the only
			/// states in which scanning continues. Every later member is a terminal state that ends
			/// a token or signals an error, so new scanning states must be placed inside that first
			/// block.
			/// </summary>
			s0, // 0
			s1, // 1
			s2, // 2
			s3, // 3
			s4, // 4
			s5, // 5
			s6, // 6
			s7, // 7
			s8, // 8
			s9, // 9
			s10, // 10
			s11, // 11
			s12, // 12
			s13, // 13
			sErr, // 14
			sErrUnexpected, // 15
			sErrEndOfFile, // 16
			sId, // 17
			sL1, // 18
			sL2, // 19
			sR1, // 20
			sR2, // 21
			sL3, // 22
			sR3, // 23
			sStr, // 24
			sComment, // 25
			sDot22, // 26
			sInt, // 27
			sSci, // 28
			sDot2, // 29
			sDot, // 30
			sNot, // 31
			sAdd, // 32
			sMul, // 33
			sMul2, // 34
			sComma, // 35
			sRel1, // 36
			sRel2, // 37
			sXml, // 38
			sSet, // 39
			sSemicolon // 40
		}

		/// <summary>
		/// NumCharClasses must equal the number of CharClass members. NumNonterminalStates must
		/// equal the count of leading State members used as table rows.
		/// </summary>
		private const int NumCharClasses = 24;
		private const int NumNonterminalStates = 14;

		private string fileName; // Source file name
		/// <summary>
		/// Indexed as [state, charClass] and giving the next state. It has one row for each
		/// nonterminal state only, so it is never indexed with a terminal state.
		/// </summary>
		private State[,] machineGraph; // Graph of the machine
		/// <summary>
		/// Analize keeps reading while the current state is in this list. Any state not listed
		/// stops the loop and is handed to ProcessTerminalState.
		/// </summary>
		private ArrayList nonterminalStates;	// Meta table of which states are nonterminal

		/// <summary>
		/// Every entry ends with "\n", which Init appends because ReadLine strips line terminators.
		/// </summary>
		private ArrayList sourceLines; // ArrayList of the source code

		// The machine state
		private State currentState;
		private CharClass currentCharClass;
		private string currentLine;
		private char currentChar;
		/// <summary>
		/// One-based: currentLine is sourceLines[lineNum - 1]. EndOfFile compares it against the
		/// line count.
		/// </summary>
		private int lineNum;
		/// <summary>
		/// Index in currentLine of the next character NextChar will read. After a read it sits one
		/// past currentChar.
		/// </summary>
		private int headPos;
		/// <summary>
		/// Set by Analize to the token's starting column and used only in ReportError messages.
		/// </summary>
		private int headStart;
		/// <summary>
		/// Holds the characters consumed while in nonterminal states. The character that caused the
		/// terminal transition is not in it; that is currentChar.
		/// </summary>
		private StringBuilder buffer;

		/// <summary>
		/// Initializes a new instance of the <see cref="Analex"/> class.
		/// </summary>
		public Analex() {
			// The states added here are exactly the ordinals 0 to 13 that form machineGraph's
			// rows.
			nonterminalStates = new ArrayList(NumNonterminalStates);
			nonterminalStates.Add( State.s0 );
			nonterminalStates.Add( State.s1 );
			nonterminalStates.Add( State.s2 );
			nonterminalStates.Add( State.s3 );
			nonterminalStates.Add( State.s4 );
			nonterminalStates.Add( State.s5 );
			nonterminalStates.Add( State.s6 );
			nonterminalStates.Add( State.s7 );
			nonterminalStates.Add( State.s8 );
			nonterminalStates.Add( State.s9 );
			nonterminalStates.Add( State.s10 );
			nonterminalStates.Add( State.s11 );
			nonterminalStates.Add( State.s12 );
			nonterminalStates.Add( State.s13 );

			// Create the state transitions table
			BuildMachineGraph();
		}

		/// <summary>
		/// Initializes the specified fname.
		/// </summary>
		/// <param name="fname">The fname.</param>
		/// <returns></returns>
		public bool Init(string fname) {
			// Must succeed before Analize is called, because Analize uses buffer and currentLine,
			// which are set only on the success path.
			fileName = fname;

			// Reset machine state
			currentState = State.s0;
			currentCharClass = CharClass.Others;

			// Read entire file into ArrayList, lineNum will initially displace 0 in the method call
			sourceLines = new ArrayList();
			try {
				FileStream f = new FileStream(fname, FileMode.Open, FileAccess.Read);
				StreamReader sr = new StreamReader(f);
				while (!sr.EndOfStream) {
					// The added "\n" guarantees that the last line also ends in whitespace. A
					// token at the very end of the file is therefore terminated by that newline
					// before NextChar reports Eof.
					sourceLines.Add(sr.ReadLine() + "\n");
				}
				// A file with no lines is rejected here. Without this check, sourceLines[0] below
				// would throw.
				if (sourceLines.Count == 0) {
					throw new Exception("file is empty!");
				}

				lineNum = 1;
				currentLine = sourceLines[0].ToString();
				headPos = 0;

				Console.WriteLine("File contains {0} lines of code... starting analizyng...", sourceLines.Count);
				sr.Close();
				f.Close();
			} catch (IOException e) {
				Console.WriteLine("\nIOException: " + e.Message);
				return false;
			} catch (Exception e) {
				Console.WriteLine("\nException: " + e.Message);
				return false;
			}

			// Created only after a successful load. Analize clears it on every call and reuses it.
			buffer = new StringBuilder(128);
			return true;
		}


		/// <summary>
		/// Gets the next token
		/// </summary>
		/// <returns> token class </returns>
		public SemanticInfo Analize(int line) {
			line = lineNum;
			// Each call starts a fresh token. currentChar is set to a space and the class to
			// Others so that the whitespace loop below runs at least once and reads the first
			// character.
			currentState = State.s0;
			currentCharClass = CharClass.Others;
			currentChar = ' ';
			buffer.Remove(0, buffer.Length);

			// Skip white space
			while ((currentChar == ' ' ||
			        currentChar == '\n' ||
			        currentChar == '\t') &&
			        currentCharClass == CharClass.Others && !EndOfFile()
			        ) {
				// This loop continues only while the last character read was a space, newline or
				// tab classed as Others. It stops on the first character that can start a token.
				// Any other Others character also stops it and is then sent to s0, which maps
				// Others to sErrUnexpected.
				currentCharClass = NextChar();
			}

			// Reached when only whitespace remained. The EOF token carries no tokenVal.
			if (EndOfFile()) {
				//------------------------------------------//
				// Analisis lexico end of file --> fin
				//------------------------------------------//
				SemanticInfo t = new SemanticInfo();
				t.tokenId = (int)Tokens.EOF;
				return t;
			} else {
				// The first non-whitespace character is already in currentChar. This transition is
				// applied before the loop, so that character is appended to buffer on the loop's
				// first pass.
				currentState = machineGraph[(int)currentState,
				                            (int)currentCharClass];
				// Each pass appends the character that led into the current nonterminal state,
				// then reads the next character and transitions on it. On exit, currentChar is the
				// character that produced the terminal state and is not in buffer. For "abc+",
				// buffer becomes "abc" and currentChar is '+'.
				while (nonterminalStates.Contains(currentState)) {
					buffer.Append(currentChar);
					currentCharClass = NextChar();
					currentState = machineGraph[(int)currentState,
					                            (int)currentCharClass];
				}
				// headPos is one past currentChar. For "abc+" read from column 0, headPos is 4 and
				// buffer length is 3, giving 1, the one-based column of 'a'. For a
				// single-character token such as ',' at index 5, buffer is empty and headStart is
				// 6.
				headStart = headPos - buffer.Length;

				// A copy of buffer is passed, so the shared StringBuilder can be cleared by the
				// next call.
				return ProcessTerminalState(buffer.ToString());
			}
		}

		/// <summary>
		/// Process a recognized terminal symbol (token).
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="buf">The buf.</param>
		/// <returns> token class info </returns>
		private SemanticInfo AddToken(Tokens id, string buf) {
			// SemanticInfo is a value type, since it is assigned field by field without new. The
			// token is returned as a copy.
			SemanticInfo t;
			t.tokenId = (int)id;
			t.tokenVal = buf;
			return t;
		}

		/// <summary>
		/// Report of error
		/// </summary>
		/// <param name="err">The err.</param>
		private void ReportError(string err) {
			// Reports the current line and the token start column computed in Analize, which runs
			// before ProcessTerminalState.
			Console.WriteLine("Error!! " + lineNum + "," + headStart + ": " + err);
		}

		/// <summary>
		/// Processes the terminal state reached by the machine.
		/// </summary>
		/// <param name="buffer">The buffer.</param>
		/// <returns> token class info </returns>
		private SemanticInfo ProcessTerminalState(string buffer) {
			// The character that triggered the terminal state. Cases that include it in the token
			// append ch. Cases that treat it as lookahead call MoveBack so the next Analize call
			// reads it again.
			string ch = currentChar.ToString();

			switch (currentState) {
				case State.sAdd:
					// Reached only directly from s0, where buffer is empty, so the token is just
					// the '+' or '-' character.
					return AddToken(Tokens.qAdd, ch);

				case State.sComma:
					return AddToken(Tokens.qComma, buffer + ch);

				case State.sComment:
					return AddToken(Tokens.qComment, buffer + ch);

				case State.sDot:
					// The character after a single '.' belongs to the next token, so it is unread
					// and only "." is returned.
					MoveBack();
					return AddToken(Tokens.qDot, buffer);

				case State.sDot2:
					return AddToken(Tokens.qDot2, buffer + ch);

				case State.sSemicolon:
					return AddToken(Tokens.qSemicolon, buffer + ch);

				case State.sDot22:
					// For "12.." the machine goes s5 ('1', '2'), then s6 ('.'), then sDot22 on the
					// second '.'. Both dots are unread and the trailing '.' is cut from "12.",
					// giving the integer "12". The next call then reads ".." as a Dot2 token.
					MoveBack();
					MoveBack();
					buffer = buffer.Remove(buffer.Length - 1);
					return AddToken(Tokens.qValInt, buffer);

				case State.sId:
					// The identifier ended on a character that cannot continue it: anything other
					// than a letter, digit or underscore. That character is unread.
					MoveBack();

					// Keyword matching is case-insensitive. The lowered text is also what is
					// returned for plain identifiers, so "Foo" yields "foo".
					buffer = buffer.ToLower();

					//Kyeword string generation checking
					switch (buffer) {

						//control
						case "for":
							return AddToken(Tokens.qFor, buffer);

						case "to":
						case "downto":
							return AddToken(Tokens.qFor2, buffer);

						case "do":
							return AddToken(Tokens.qDo, buffer);

						case "if":
							return AddToken(Tokens.qIf, buffer);

						case "then":
							return AddToken(Tokens.qThen, buffer);

						case "else":
							return AddToken(Tokens.qElse, buffer);

						case "return":
							return AddToken(Tokens.qRet, buffer);

						//special
						case "action":
							return AddToken(Tokens.qKeyAction, buffer);

						case "function":
							return AddToken(Tokens.qKeyFunction, buffer);

						case "var":
							return AddToken(Tokens.qKeyVar, buffer);

						case "const":
							return AddToken(Tokens.qKeyConst, buffer);

						case "main":
							return AddToken(Tokens.qKeyMain, buffer);

						case "extern":
							return AddToken(Tokens.qKeyExtern, buffer);

						case "inparams":
							return AddToken(Tokens.qKeyParam, buffer);

						case "codename":
							return AddToken(Tokens.qKeyCode, buffer);

						//types
						case "int":
							return AddToken(Tokens.qInt, buffer);

						case "char":
							return AddToken(Tokens.qChar, buffer);

						case "bool":
							return AddToken(Tokens.qBool, buffer);

						case "real":
							return AddToken(Tokens.qReal, buffer);

						case "string":
							return AddToken(Tokens.qString, buffer);

						case "void":
							return AddToken(Tokens.qVoid, buffer);

						//operators
						case "and":
						// These word operators share the token id used for '*' and '/'.
						case "mod":
						case "div":
							return AddToken(Tokens.qMul, buffer);
						case "or":
							return AddToken(Tokens.qOr, buffer);

						//logical
						case "true":
						case "false":
							return AddToken(Tokens.qLogical, buffer);

						default:
							return AddToken(Tokens.qIdentifier, buffer);
					}

				case State.sInt:
					// Digits ended by any character other than a digit or '.'. The terminating
					// character is unread and the digits alone form the value.
					MoveBack();
					return AddToken(Tokens.qValInt, buffer);

				case State.sL1:
					return AddToken(Tokens.qLeft1, buffer + ch);

				case State.sL2:
					return AddToken(Tokens.qLeft2, buffer + ch);

				case State.sL3:
					// The curly braces map to the Left5 and Right5 ids. Like the other brackets,
					// they come straight from s0 with an empty buffer, so the token is just ch.
					return AddToken(Tokens.qLeft5, buffer + ch);

				case State.sR1:
					return AddToken(Tokens.qRight1, buffer + ch);

				case State.sR2:
					return AddToken(Tokens.qRight2, buffer + ch);

				case State.sR3:
					return AddToken(Tokens.qRight5, buffer + ch);

				case State.sMul:
					// '*' goes directly from s0 to sMul, so the token is the single star.
					return AddToken(Tokens.qMul, buffer + ch);

				case State.sMul2:
					// A '/' not followed by '*' reaches here on the character after it. That
					// character is unread and "/" alone is the operator. In s11 only a letter,
					// digit, underscore, '(' or an Others character (such as a space) lead here;
					// every other character is an error.
					MoveBack();
					return AddToken(Tokens.qMul, buffer);

				case State.sNot:
					return AddToken(Tokens.qNot, buffer + ch);

				case State.sRel1:
					// A two-character relation ending in '=': "==", ">=" or "<=". buffer holds the
					// first character and ch the '='.
					return AddToken(Tokens.qRel, buffer + ch);

				case State.sRel2:
					// A lone '>' or '<'. The following character is unread.
					MoveBack();
					return AddToken(Tokens.qRel, buffer);

				case State.sSci:
					// A real number such as "1.5" ended on the character after its last fraction
					// digit, which is unread. For "1.5;" the token is "1.5" and ';' is read next.
					MoveBack();
					return AddToken(Tokens.qValReal, buffer);

				case State.sSet:
					// A single '=' followed by anything but another '=' or end of file. The
					// following character is unread and "=" is an assignment token.
					MoveBack();
					return AddToken(Tokens.qSet, buffer);

				case State.sStr:
					// buffer starts with the opening quote and ch is the closing one, so the value
					// keeps both quotes. Since NextChar crosses lines, a string may contain
					// newlines.
					return AddToken(Tokens.qValString, buffer + ch);

				case State.sXml:
					// "<" followed by "/", returned as the two-character text "</".
					return AddToken(Tokens.qXml, buffer + ch);
			}

			// Reached for sErr, sErrUnexpected and sErrEndOfFile. The message shows the offending
			// character, and the token carries whatever was buffered. For sErrUnexpected from s0,
			// that character has already been consumed, so scanning resumes after it.
			ReportError("symbol not recognised!! -> " + ch);

			return AddToken(Tokens.qERROR, buffer);
		}

		/// <summary>
		/// Determines whether the file has ended.
		/// </summary>
		/// <returns>
		///   <c>true</c> if end of file; otherwise, <c>false</c>.
		/// </returns>
		private bool EndOfFile() {
			// True only when the current line is fully read and it is the last line. With 3 lines,
			// lineNum 3 and headPos equal to the line length gives true.
			if (headPos >= currentLine.Length && lineNum >= sourceLines.Count) {
				return true;
			} else {
				return false;
			}
		}

		/// <summary>
		/// Undoes reading the last character.
		/// </summary>
		private void MoveBack() {
			// Steps back one character. From column 0, it moves to the previous line with headPos
			// on that line's last character (its '\n'), so the next NextChar rereads that
			// character.
			headPos--;
			if (headPos < 0) {
				lineNum--;
				currentLine = sourceLines[lineNum-1].ToString();
				headPos = currentLine.Length - 1;
			}
		}

		/// <summary>
		/// Reads the next character and returns the character class
		/// </summary>
		/// <returns> Character class </returns>
		private CharClass NextChar() {
			// When the current line is used up, the next line is loaded. sourceLines[lineNum++]
			// reads the 0-based index equal to the old one-based lineNum, which is the following
			// line. For example, with lineNum 1 it loads index 1 and lineNum becomes 2.
			if (!EndOfFile()) {
				if (headPos >= currentLine.Length) {
					headPos = 0;
					currentLine = sourceLines[lineNum++].ToString();
				}
			} else {
				// currentChar is left unchanged here, so it still holds the last real character
				// when the state machine sees Eof.
				return CharClass.Eof;
			}
			currentChar = currentLine[headPos++];
			// Digits are tested before letters, using the Unicode-aware Char methods. Non-ASCII
			// letters and digits are therefore classed the same as ASCII ones.
			if (Char.IsDigit(currentChar)) {
				return CharClass.Digit;
			} else if (Char.IsLetter(currentChar)) {
				return CharClass.Letter;
			} else {
				switch (currentChar) {
					case '+':
					case '-':
						return CharClass.Add;
					case ':':
						return CharClass.Colon;
					case ',':
						return CharClass.Comma;
					case '.':
						return CharClass.Dot;
					case '=':
						return CharClass.Equals;
					case '>':
						return CharClass.Greater;
					case '<':
						return CharClass.Less;
					case '!':
						return CharClass.Not;
					case '\"':
						return CharClass.Quotation;
					case '(':
						return CharClass.RBracketL;
					case ')':
						return CharClass.RBracketR;
					case ';':
						return CharClass.Semicolon;
					case '/':
						return CharClass.Slash;
					case '*':
						return CharClass.Star;
					case '\\':
						return CharClass.BackSlash;
					case '[':
						return CharClass.SBracketL;
					case ']':
						return CharClass.SBracketR;
					case '{':
						return CharClass.CBracketL;
					case '}':
						return CharClass.CBracketR;
					case '_':
						return CharClass.Underline;
					// Spaces, tabs and newlines fall here too. That is why the whitespace loop in
					// Analize checks the character itself as well as the class.
					default:
						return CharClass.Others;
				}
			}
		}

		/// <summary>
		/// Builds the machine graph.
		/// </summary>
		private void BuildMachineGraph() {
			// machine graph
			machineGraph = new State[NumNonterminalStates, NumCharClasses];

			// Character classes processed by the Lexeme generation machine.
			//0:letter,1:digit,2:dot,3:slash,4:*,5:backslash,6:add,7:not,8:comma,9:colon,10:equals,11:less,12:greater,13:(,14:),
			//15:[,16:],17:{,18:},19:_,20:semicolon,21:quote("),22:others,23:eof

			//s0: (initial state)
			machineGraph[0, 6] = State.sAdd;
			// Row s0 picks the token kind from the first character. Single-character tokens go
			// straight to a terminal state. '=', '>', '<', '.', a digit, '/', '"', a letter or '_'
			// enter a scanning state. Backslash, ':' and other characters are errors.
			machineGraph[0, 5] = State.sErrUnexpected;
			machineGraph[0, 9] = State.sErrUnexpected;
			machineGraph[0, 8] = State.sComma;
			machineGraph[0, 1] = State.s5;
			machineGraph[0, 2] = State.s4;
			machineGraph[0, 23] = State.sErr;
			machineGraph[0, 10] = State.s1;
			machineGraph[0, 12] = State.s2;
			machineGraph[0, 11] = State.s3;
			machineGraph[0, 0] = State.s13;
			machineGraph[0, 7] = State.sNot;
			machineGraph[0, 22] = State.sErrUnexpected;
			machineGraph[0, 13] = State.sL1;
			machineGraph[0, 15] = State.sL2;
			machineGraph[0, 17] = State.sL3;
			machineGraph[0, 14] = State.sR1;
			machineGraph[0, 16] = State.sR2;
			machineGraph[0, 18] = State.sR3;
			machineGraph[0, 20] = State.sSemicolon;
			machineGraph[0, 3] = State.s11;
			machineGraph[0, 21] = State.s12;
			machineGraph[0, 4] = State.sMul;
			machineGraph[0, 19] = State.s13;

			//s1: (asignment/comparison character equals)
			machineGraph[1, 6] = State.sSet;
			// After '=': a second '=' gives "==" as a relation, end of file is an error, and any
			// other character makes the '=' an assignment.
			machineGraph[1, 5] = State.sSet;
			machineGraph[1, 9] = State.sSet;
			machineGraph[1, 8] = State.sSet;
			machineGraph[1, 1] = State.sSet;
			machineGraph[1, 2] = State.sSet;
			machineGraph[1, 23] = State.sErr;
			machineGraph[1, 10] = State.sRel1;
			machineGraph[1, 12] = State.sSet;
			machineGraph[1, 11] = State.sSet;
			machineGraph[1, 0] = State.sSet;
			machineGraph[1, 7] = State.sSet;
			machineGraph[1, 22] = State.sSet;
			machineGraph[1, 13] = State.sSet;
			machineGraph[1, 15] = State.sSet;
			machineGraph[1, 14] = State.sSet;
			machineGraph[1, 16] = State.sSet;
			machineGraph[1, 17] = State.sSet;
			machineGraph[1, 18] = State.sSet;
			machineGraph[1, 20] = State.sSet;
			machineGraph[1, 3] = State.sSet;
			machineGraph[1, 21] = State.sSet;
			machineGraph[1, 4] = State.sSet;
			machineGraph[1, 19] = State.sSet;

			//s2: (greater)
			machineGraph[2, 6] = State.sRel2;
			// After '>': '=' gives ">=", and anything else but end of file gives ">" alone.
			machineGraph[2, 5] = State.sRel2;
			machineGraph[2, 9] = State.sRel2;
			machineGraph[2, 8] = State.sRel2;
			machineGraph[2, 1] = State.sRel2;
			machineGraph[2, 2] = State.sRel2;
			machineGraph[2, 23] = State.sErr;
			machineGraph[2, 10] = State.sRel1;
			machineGraph[2, 12] = State.sRel2;
			machineGraph[2, 11] = State.sRel2;
			machineGraph[2, 0] = State.sRel2;
			machineGraph[2, 7] = State.sRel2;
			machineGraph[2, 22] = State.sRel2;
			machineGraph[2, 13] = State.sRel2;
			machineGraph[2, 15] = State.sRel2;
			machineGraph[2, 14] = State.sRel2;
			machineGraph[2, 16] = State.sRel2;
			machineGraph[2, 20] = State.sRel2;
			machineGraph[2, 17] = State.sRel2;
			machineGraph[2, 18] = State.sRel2;
			machineGraph[2, 3] = State.sRel2;
			machineGraph[2, 21] = State.sRel2;
			machineGraph[2, 4] = State.sRel2;
			machineGraph[2, 19] = State.sRel2;

			//s3: (less: sRel1 | sRel2 | sXml)
			machineGraph[3, 6] = State.sRel2;
			// After '<': '=' gives "<=", '/' gives "</", and anything else but end of file gives
			// "<" alone.
			machineGraph[3, 5] = State.sRel2;
			machineGraph[3, 9] = State.sRel2;
			machineGraph[3, 8] = State.sRel2;
			machineGraph[3, 1] = State.sRel2;
			machineGraph[3, 2] = State.sRel2;
			machineGraph[3, 23] = State.sErr;
			machineGraph[3, 10] = State.sRel1;
			machineGraph[3, 12] = State.sRel2;
			machineGraph[3, 11] = State.sRel2;
			machineGraph[3, 0] = State.sRel2;
			machineGraph[3, 7] = State.sRel2;
			machineGraph[3, 22] = State.sRel2;
			machineGraph[3, 13] = State.sRel2;
			machineGraph[3, 15] = State.sRel2;
			machineGraph[3, 14] = State.sRel2;
			machineGraph[3, 16] = State.sRel2;
			machineGraph[3, 20] = State.sRel2;
			machineGraph[3, 17] = State.sRel2;
			machineGraph[3, 18] = State.sRel2;
			machineGraph[3, 3] = State.sXml;
			machineGraph[3, 21] = State.sRel2;
			machineGraph[3, 4] = State.sRel2;
			machineGraph[3, 19] = State.sRel2;

			//s4: ('.')
			machineGraph[4, 6] = State.sDot;
			// After a leading '.': a second '.' gives "..", and any other character except end of
			// file gives "." alone.
			machineGraph[4, 5] = State.sDot;
			machineGraph[4, 9] = State.sDot;
			machineGraph[4, 8] = State.sDot;
			machineGraph[4, 1] = State.sDot;
			machineGraph[4, 2] = State.sDot2;
			machineGraph[4, 23] = State.sErr;
			machineGraph[4, 10] = State.sDot;
			machineGraph[4, 12] = State.sDot;
			machineGraph[4, 11] = State.sDot;
			machineGraph[4, 0] = State.sDot;
			machineGraph[4, 7] = State.sDot;
			machineGraph[4, 22] = State.sDot;
			machineGraph[4, 13] = State.sDot;
			machineGraph[4, 15] = State.sDot;
			machineGraph[4, 14] = State.sDot;
			machineGraph[4, 16] = State.sDot;
			machineGraph[4, 17] = State.sDot;
			machineGraph[4, 18] = State.sDot;
			machineGraph[4, 20] = State.sDot;
			machineGraph[4, 3] = State.sDot;
			machineGraph[4, 21] = State.sDot;
			machineGraph[4, 4] = State.sDot;
			machineGraph[4, 19] = State.sDot;

			//s5: (idInt)
			machineGraph[5, 6] = State.sInt;
			// Row s5 handles integer digits. More digits stay here, and '.' moves to s6. Any other
			// class, including end of file, ends the integer.
			machineGraph[5, 5] = State.sInt;
			machineGraph[5, 9] = State.sInt;
			machineGraph[5, 8] = State.sInt;
			machineGraph[5, 1] = State.s5;
			machineGraph[5, 2] = State.s6;
			machineGraph[5, 23] = State.sInt;
			machineGraph[5, 10] = State.sInt;
			machineGraph[5, 12] = State.sInt;
			machineGraph[5, 11] = State.sInt;
			machineGraph[5, 0] = State.sInt;
			machineGraph[5, 7] = State.sInt;
			machineGraph[5, 22] = State.sInt;
			machineGraph[5, 13] = State.sInt;
			machineGraph[5, 15] = State.sInt;
			machineGraph[5, 14] = State.sInt;
			machineGraph[5, 16] = State.sInt;
			machineGraph[5, 17] = State.sInt;
			machineGraph[5, 18] = State.sInt;
			machineGraph[5, 20] = State.sInt;
			machineGraph[5, 3] = State.sInt;
			machineGraph[5, 21] = State.sInt;
			machineGraph[5, 4] = State.sInt;
			machineGraph[5, 19] = State.sInt;

			//s6: (int followed by '.')
			machineGraph[6, 6] = State.sErr;
			// After digits and one '.': a digit starts the fraction (s7), and a second '.' means
			// the integer was followed by "..". Every other class goes to sErr.
			machineGraph[6, 5] = State.sErr;
			machineGraph[6, 9] = State.sErr;
			machineGraph[6, 8] = State.sErr;
			machineGraph[6, 1] = State.s7;
			machineGraph[6, 2] = State.sDot22;
			machineGraph[6, 23] = State.sErr;
			machineGraph[6, 10] = State.sErr;
			machineGraph[6, 12] = State.sErr;
			machineGraph[6, 11] = State.sErr;
			machineGraph[6, 0] = State.sErr;
			machineGraph[6, 7] = State.sErr;
			machineGraph[6, 22] = State.sErr;
			machineGraph[6, 13] = State.sErr;
			machineGraph[6, 15] = State.sErr;
			machineGraph[6, 14] = State.sErr;
			machineGraph[6, 16] = State.sErr;
			machineGraph[6, 17] = State.sErr;
			machineGraph[6, 18] = State.sErr;
			machineGraph[6, 20] = State.sErr;
			machineGraph[6, 3] = State.sErr;
			machineGraph[6, 21] = State.sErr;
			machineGraph[6, 4] = State.sErr;
			machineGraph[6, 19] = State.sErr;

			//s7: (float)
			machineGraph[7, 6] = State.sSci;
			// In the fraction digits, further digits stay here. Every other class, including
			// another '.', ends the real number.
			machineGraph[7, 5] = State.sSci;
			machineGraph[7, 9] = State.sSci;
			machineGraph[7, 8] = State.sSci;
			machineGraph[7, 1] = State.s7;
			machineGraph[7, 2] = State.sSci;
			machineGraph[7, 23] = State.sSci;
			machineGraph[7, 10] = State.sSci;
			machineGraph[7, 12] = State.sSci;
			machineGraph[7, 11] = State.sSci;
			machineGraph[7, 0] = State.sSci;
			machineGraph[7, 7] = State.sSci;
			machineGraph[7, 22] = State.sSci;
			machineGraph[7, 13] = State.sSci;
			machineGraph[7, 15] = State.sSci;
			machineGraph[7, 14] = State.sSci;
			machineGraph[7, 16] = State.sSci;
			machineGraph[7, 17] = State.sSci;
			machineGraph[7, 18] = State.sSci;
			machineGraph[7, 20] = State.sSci;
			machineGraph[7, 3] = State.sSci;
			machineGraph[7, 21] = State.sSci;
			machineGraph[7, 4] = State.sSci;
			machineGraph[7, 19] = State.sSci;

			//s8: (comment, after '*')
			machineGraph[8, 6] = State.s9;
			machineGraph[8, 5] = State.s9;
			machineGraph[8, 9] = State.s9;
			machineGraph[8, 8] = State.s9;
			machineGraph[8, 1] = State.s9;
			machineGraph[8, 2] = State.s9;
			machineGraph[8, 23] = State.sErrEndOfFile;
			machineGraph[8, 10] = State.s9;
			machineGraph[8, 12] = State.s9;
			machineGraph[8, 11] = State.s9;
			machineGraph[8, 0] = State.s9;
			machineGraph[8, 7] = State.s9;
			machineGraph[8, 22] = State.s9;
			machineGraph[8, 13] = State.s9;
			machineGraph[8, 15] = State.s9;
			machineGraph[8, 14] = State.s9;
			machineGraph[8, 16] = State.s9;
			machineGraph[8, 17] = State.s9;
			machineGraph[8, 18] = State.s9;
			machineGraph[8, 20] = State.s9;
			machineGraph[8, 3] = State.sComment;
			machineGraph[8, 21] = State.s9;
			machineGraph[8, 4] = State.s8;
			machineGraph[8, 19] = State.s9;

			//s9: (comment body)
			machineGraph[9, 6] = State.s9;
			// Row s9 is the comment body. Only '*' leaves it (to s8) and end of file is
			// sErrEndOfFile. Newlines stay in the body, so comments may span lines.
			machineGraph[9, 5] = State.s9;
			machineGraph[9, 9] = State.s9;
			machineGraph[9, 8] = State.s9;
			machineGraph[9, 1] = State.s9;
			machineGraph[9, 2] = State.s9;
			machineGraph[9, 23] = State.sErrEndOfFile;
			machineGraph[9, 10] = State.s9;
			machineGraph[9, 12] = State.s9;
			machineGraph[9, 11] = State.s9;
			machineGraph[9, 0] = State.s9;
			machineGraph[9, 7] = State.s9;
			machineGraph[9, 22] = State.s9;
			machineGraph[9, 13] = State.s9;
			machineGraph[9, 15] = State.s9;
			machineGraph[9, 14] = State.s9;
			machineGraph[9, 16] = State.s9;
			machineGraph[9, 17] = State.s9;
			machineGraph[9, 18] = State.s9;
			machineGraph[9, 20] = State.s9;
			machineGraph[9, 3] = State.s9;
			machineGraph[9, 21] = State.s9;
			machineGraph[9, 4] = State.s8;
			machineGraph[9, 19] = State.s9;

			//s10: (comment start, after "/*")
			machineGraph[10, 6] = State.s9;
			machineGraph[10, 5] = State.s9;
			machineGraph[10, 9] = State.s9;
			machineGraph[10, 8] = State.s9;
			machineGraph[10, 1] = State.s9;
			machineGraph[10, 2] = State.s9;
			machineGraph[10, 23] = State.sErr;
			machineGraph[10, 10] = State.s9;
			machineGraph[10, 12] = State.s9;
			machineGraph[10, 11] = State.s9;
			machineGraph[10, 0] = State.s9;
			machineGraph[10, 7] = State.s9;
			machineGraph[10, 22] = State.s9;
			machineGraph[10, 13] = State.s9;
			machineGraph[10, 15] = State.s9;
			machineGraph[10, 14] = State.s9;
			machineGraph[10, 16] = State.s9;
			machineGraph[10, 17] = State.s9;
			machineGraph[10, 18] = State.s9;
			machineGraph[10, 20] = State.s9;
			machineGraph[10, 3] = State.s9;
			machineGraph[10, 21] = State.s9;
			machineGraph[10, 4] = State.s8;
			machineGraph[10, 19] = State.s9;

			//s11: ('/': sMul2 | comment)
			machineGraph[11, 6] = State.sErrUnexpected;
			// After '/': '*' starts a comment. A letter, digit, underscore, '(' or Others class
			// (which includes whitespace) makes it a division operator. All other classes are
			// unexpected, and end of file is sErr.
			machineGraph[11, 5] = State.sErrUnexpected;
			machineGraph[11, 9] = State.sErrUnexpected;
			machineGraph[11, 8] = State.sErrUnexpected;
			machineGraph[11, 1] = State.sMul2;
			machineGraph[11, 2] = State.sErrUnexpected;
			machineGraph[11, 23] = State.sErr;
			machineGraph[11, 10] = State.sErrUnexpected;
			machineGraph[11, 12] = State.sErrUnexpected;
			machineGraph[11, 11] = State.sErrUnexpected;
			machineGraph[11, 0] = State.sMul2;
			machineGraph[11, 7] = State.sErrUnexpected;
			machineGraph[11, 22] = State.sMul2;
			machineGraph[11, 13] = State.sMul2;
			machineGraph[11, 15] = State.sErrUnexpected;
			machineGraph[11, 14] = State.sErrUnexpected;
			machineGraph[11, 16] = State.sErrUnexpected;
			machineGraph[11, 17] = State.sErrUnexpected;
			machineGraph[11, 18] = State.sErrUnexpected;
			machineGraph[11, 20] = State.sErrUnexpected;
			machineGraph[11, 3] = State.sErrUnexpected;
			machineGraph[11, 21] = State.sErrUnexpected;
			machineGraph[11, 4] = State.s10;
			machineGraph[11, 19] = State.sMul2;

			//s12: (sStr)
			machineGraph[12, 6] = State.s12;
			// Row s12 is inside a string literal. Every character except '"' is kept. A closing
			// '"' finishes the string, and end of file before it is sErrEndOfFile.
			machineGraph[12, 5] = State.s12;
			machineGraph[12, 9] = State.s12;
			machineGraph[12, 8] = State.s12;
			machineGraph[12, 1] = State.s12;
			machineGraph[12, 2] = State.s12;
			machineGraph[12, 23] = State.sErrEndOfFile;
			machineGraph[12, 10] = State.s12;
			machineGraph[12, 12] = State.s12;
			machineGraph[12, 11] = State.s12;
			machineGraph[12, 0] = State.s12;
			machineGraph[12, 7] = State.s12;
			machineGraph[12, 22] = State.s12;
			machineGraph[12, 13] = State.s12;
			machineGraph[12, 15] = State.s12;
			machineGraph[12, 14] = State.s12;
			machineGraph[12, 16] = State.s12;
			machineGraph[12, 17] = State.s12;
			machineGraph[12, 18] = State.s12;
			machineGraph[12, 20] = State.s12;
			machineGraph[12, 3] = State.s12;
			machineGraph[12, 21] = State.sStr;
			machineGraph[12, 4] = State.s12;
			machineGraph[12, 19] = State.s12;

			//s13: (sId)
			machineGraph[13, 6] = State.sId;
			// Row s13 is the identifier body. Letters, digits and underscores continue it. Any
			// other class, including end of file, ends it at sId.
			machineGraph[13, 5] = State.sId;
			machineGraph[13, 9] = State.sId;
			machineGraph[13, 8] = State.sId;
			machineGraph[13, 1] = State.s13;
			machineGraph[13, 2] = State.sId;
			machineGraph[13, 23] = State.sId;
			machineGraph[13, 10] = State.sId;
			machineGraph[13, 12] = State.sId;
			machineGraph[13, 11] = State.sId;
			machineGraph[13, 0] = State.s13;
			machineGraph[13, 7] = State.sId;
			machineGraph[13, 22] = State.sId;
			machineGraph[13, 13] = State.sId;
			machineGraph[13, 15] = State.sId;
			machineGraph[13, 14] = State.sId;
			machineGraph[13, 16] = State.sId;
			machineGraph[13, 17] = State.sId;
			machineGraph[13, 18] = State.sId;
			machineGraph[13, 20] = State.sId;
			machineGraph[13, 3] = State.sId;
			machineGraph[13, 21] = State.sId;
			machineGraph[13, 4] = State.sId;
			machineGraph[13, 19] = State.s13;
		}
	}
}
