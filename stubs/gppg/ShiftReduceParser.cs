// Replacement for the gppg runtime (namespace gppg) that src/EVEDemo/Parser/Parser.cs is generated against:
// a table-driven LALR driver written from that file's calls, not the original library.
using System;
using System.Collections.Generic;

namespace gppg
{
    /// <summary>
    /// Only the start line is kept in this stub; the gppg LexLocation also carries start column,
    /// end line and end column.
    /// </summary>
    public class LexLocation
    {
        public int sLin;
    }

    public abstract class IScanner<YYSTYPE, YYLTYPE>
    {
        public YYSTYPE yylval;
        public virtual YYLTYPE yylloc { get; set; }
        public abstract int yylex();
        public virtual void yyerror(string format, params object[] args) { }
    }

    public class State
    {
        // terminal -> action: a state to shift to when positive, a rule to reduce by when negative
        public Dictionary<int, int> actions;
        // non-terminal -> state
        public Dictionary<int, int> gotos;
        public int defaultAction;

        public State(int[] actions, int[] gotos) : this(actions) { this.gotos = Pairs(gotos); }
        public State(int[] actions) { this.actions = Pairs(actions); }
        public State(int defaultAction) { this.defaultAction = defaultAction; }
        public State(int defaultAction, int[] gotos) : this(defaultAction) { this.gotos = Pairs(gotos); }

        private static Dictionary<int, int> Pairs(int[] list)
        {
            Dictionary<int, int> pairs = new Dictionary<int, int>();
            for (int i = 0; i < list.Length; i += 2)
                pairs[list[i]] = list[i + 1];
            return pairs;
        }
    }

    public class Rule
    {
        public int lhs;
        public int[] rhs;

        public Rule(int lhs, int[] rhs)
        {
            this.lhs = lhs;
            this.rhs = rhs;
        }
    }

    public class ParserStack<T>
    {
        public T[] array = new T[16];
        public int top = 0;

        public void Push(T value)
        {
            if (top == array.Length)
                Array.Resize(ref array, top * 2);
            array[top++] = value;
        }

        public T Top() { return array[top - 1]; }
    }

    public abstract class ShiftReduceParser<YYSTYPE, YYLTYPE> where YYSTYPE : struct
    {
        public IScanner<YYSTYPE, YYLTYPE> scanner;
        protected YYSTYPE yyval;
        protected ParserStack<YYSTYPE> value_stack = new ParserStack<YYSTYPE>();
        private ParserStack<State> state_stack = new ParserStack<State>();
        protected State[] states;
        protected Rule[] rules;
        protected string[] nonTerminals;
        protected int errToken;
        protected int eofToken;

        protected abstract void Initialize();
        protected abstract void DoAction(int action);
        protected abstract string TerminalToString(int terminal);

        protected void AddState(int number, State state)
        {
            states[number] = state;
        }

        protected static string CharToString(char c)
        {
            return "'" + c + "'";
        }

        // Returns true when the input is accepted (rule 1), false when it can't recover from a syntax error
        public bool Parse()
        {
            Initialize();
            state_stack.top = value_stack.top = 0;
            state_stack.Push(states[0]);
            value_stack.Push(default(YYSTYPE));
            int next = 0;
            bool recovering = false;

            while (true)
            {
                State state = state_stack.Top();
                int action = state.defaultAction;
                if (state.actions != null)
                {
                    if (next == 0)
                        next = scanner.yylex();
                    if (!state.actions.TryGetValue(next, out action))
                        action = state.defaultAction;
                }

                if (action > 0)
                {
                    state_stack.Push(states[action]);
                    value_stack.Push(scanner.yylval);
                    next = 0;
                    recovering = false;
                }
                else if (action == -1)
                    return true;
                else if (action < 0)
                    Reduce(-action);
                else if (recovering)
                {
                    // the state after the error token does not take this token either: drop it
                    if (next == eofToken)
                        return false;
                    next = 0;
                }
                else
                {
                    scanner.yyerror("syntax error, unexpected {0}", TerminalToString(next));
                    while (state_stack.top > 0 && (state_stack.Top().actions == null || !state_stack.Top().actions.ContainsKey(errToken)))
                    {
                        state_stack.top--;
                        value_stack.top--;
                    }
                    if (state_stack.top == 0)
                        return false;
                    state_stack.Push(states[state_stack.Top().actions[errToken]]);
                    value_stack.Push(default(YYSTYPE));
                    recovering = true;
                }
            }
        }

        /// <summary>
        /// No location stack is kept beside the value stack here, unlike gppg, so yylloc is never
        /// read while reducing.
        /// </summary>
        private void Reduce(int ruleNumber)
        {
            Rule rule = rules[ruleNumber];
            int length = rule.rhs.Length;
            yyval = length > 0 ? value_stack.array[value_stack.top - length] : default(YYSTYPE);
            DoAction(ruleNumber);
            state_stack.top -= length;
            value_stack.top -= length;
            state_stack.Push(states[state_stack.Top().gotos[rule.lhs]]);
            value_stack.Push(yyval);
        }
    }
}
