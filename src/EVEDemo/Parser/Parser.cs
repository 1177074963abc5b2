/*
 * Translates a script into C# source text while filling a symbol table, using a shift-reduce
 * parser driven by the tables built in Initialize. The Scanner hands tokens and their text to the
 * parser, and each grammar reduction runs one case of DoAction. Most cases build a string for the
 * reduced symbol from the strings of its right-hand-side symbols, and some also add variables,
 * functions or records to Interpreter.mST. When Main is reduced, the finished pieces go into the
 * Interpreter's field, method, update and initialize lists. The static fields carry context
 * between reductions, so actions that set them must run before the actions that read them.
 */
using System;
using System.Collections.Generic;
using gppg;

/// <summary>
/// Supplies the grammar tables and semantic actions to the gppg ShiftReduceParser base. Its
/// semantic values are SymbolTable.SemInfo, which carry a text value and a type, and its locations
/// are LexLocation.
/// </summary>
public class Parser: ShiftReduceParser<SymbolTable.SemInfo, LexLocation>
{
	/// <summary>
	/// The record chosen by the most recent KW2 reduction (case 34), read by cases 32 and 33 to
	/// check named arguments against that record's fields.
	/// </summary>
	private static SymbolTable.CRecordInfo recInfo;
	/// <summary>
	/// Name of the record most recently created by case 45. The field and codename actions (cases
	/// 39 to 44) look this record up again by this name.
	/// </summary>
	private static string entryName;
	/// <summary>
	/// Position in recInfo.VarList of the next expected argument. Case 34 resets it to 0, and cases
	/// 32 and 33 increment it once per argument.
	/// </summary>
	private static int paramIndex;
	/// <summary>
	/// Level assigned to each variable or constant declared from here on. It starts at DL_Main, and
	/// cases 16 and 20 set it to DL_Function. Being static, it keeps its last value across Parser
	/// instances and parses.
	/// </summary>
	private static SymbolTable.DecLvl declLvl = SymbolTable.DecLvl.DL_Main;
	/// <summary>
	/// Function whose declarations are being reduced. While it is null, declared variables go only
	/// to the symbol table. Cases 16 and 20 replace it whenever a new function header is reduced.
	/// </summary>
	private static SymbolTable.CFuncInfo actFunc = null;
	/// <summary>
	/// Fills the parse tables. States are numbered 0 to 162, and rule slots 1 to 69 are used,
	/// leaving slot 0 empty. Rule and nonterminal numbers here have to match the case numbers in
	/// DoAction and the nonTerminals array.
	/// </summary>
	protected override void Initialize() {
		errToken = (int)Tokens.error;
		eofToken = (int)Tokens.EOF;	
		// In each State, the first array pairs a lookahead token with an action, where a positive
		// action shifts to that state and a negative one reduces by that rule. The second array
		// pairs a negated nonterminal with the state to enter after reducing to it. A State built
		// from a single negative number reduces by that rule whatever the lookahead.
		states = new State[163];
		this.AddState(0,new gppg.State(new int[]{3,68,1,162,29,-9,28,-9},new int[]{-1,1,-3,3,-24,75,-25,5,-30,55,-4,76,-5,77}));
		this.AddState(1,new gppg.State(new int[]{2,2}));
		this.AddState(2,new gppg.State(-1));
		this.AddState(3,new gppg.State(new int[]{3,68,2,-2},new int[]{-24,4,-25,5,-30,55}));
		this.AddState(4,new gppg.State(-38));
		this.AddState(5,new gppg.State(new int[]{4,21,16,52},new int[]{-26,6}));
		this.AddState(6,new gppg.State(new int[]{3,18},new int[]{-27,7}));
		this.AddState(7,new gppg.State(new int[]{15,8}));
		this.AddState(8,new gppg.State(new int[]{13,9}));
		this.AddState(9,new gppg.State(new int[]{16,15},new int[]{-28,10}));
		this.AddState(10,new gppg.State(new int[]{16,12},new int[]{-29,11}));
		this.AddState(11,new gppg.State(-39));
		this.AddState(12,new gppg.State(new int[]{19,13}));
		this.AddState(13,new gppg.State(new int[]{3,14}));
		this.AddState(14,new gppg.State(-50));
		this.AddState(15,new gppg.State(new int[]{17,16}));
		this.AddState(16,new gppg.State(new int[]{3,17}));
		this.AddState(17,new gppg.State(-49));
		this.AddState(18,new gppg.State(new int[]{17,19}));
		this.AddState(19,new gppg.State(new int[]{3,20}));
		this.AddState(20,new gppg.State(-48));
		this.AddState(21,new gppg.State(new int[]{5,47,6,48,8,49,10,50,9,51,7,46},new int[]{-9,22}));
		this.AddState(22,new gppg.State(new int[]{13,23,11,24}));
		this.AddState(23,new gppg.State(-43));
		this.AddState(24,new gppg.State(new int[]{14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,25,-32,45,-33,42,-34,31}));
		this.AddState(25,new gppg.State(new int[]{13,26,27,27,22,40}));
		this.AddState(26,new gppg.State(-44));
		this.AddState(27,new gppg.State(new int[]{4,36,15,34,12,35,23,37,25,43,26,33,14,32},new int[]{-32,28,-33,42,-34,31}));
		this.AddState(28,new gppg.State(new int[]{21,29,13,-57,27,-57,22,-57,24,-57,35,-57,36,-57,32,-57}));
		this.AddState(29,new gppg.State(new int[]{4,36,15,34,12,35,23,37,25,43,26,33,14,32},new int[]{-33,30,-34,31}));
		this.AddState(30,new gppg.State(-60));
		this.AddState(31,new gppg.State(-62));
		this.AddState(32,new gppg.State(-65));
		this.AddState(33,new gppg.State(-66));
		this.AddState(34,new gppg.State(-67));
		this.AddState(35,new gppg.State(-68));
		this.AddState(36,new gppg.State(-69));
		this.AddState(37,new gppg.State(new int[]{25,43,26,33,14,32,4,36,15,34,12,35,23,37},new int[]{-10,38,-32,45,-33,42,-34,31}));
		this.AddState(38,new gppg.State(new int[]{24,39,27,27,22,40}));
		this.AddState(39,new gppg.State(-63));
		this.AddState(40,new gppg.State(new int[]{25,43,26,33,14,32,4,36,15,34,12,35,23,37},new int[]{-32,41,-33,42,-34,31}));
		this.AddState(41,new gppg.State(new int[]{21,29,13,-58,27,-58,22,-58,24,-58,35,-58,36,-58,32,-58}));
		this.AddState(42,new gppg.State(-61));
		this.AddState(43,new gppg.State(new int[]{25,43,26,33,14,32,4,36,15,34,12,35,23,37},new int[]{-33,44,-34,31}));
		this.AddState(44,new gppg.State(-64));
		this.AddState(45,new gppg.State(new int[]{21,29,13,-59,27,-59,22,-59,24,-59,35,-59,36,-59,32,-59}));
		this.AddState(46,new gppg.State(-51));
		this.AddState(47,new gppg.State(-52));
		this.AddState(48,new gppg.State(-53));
		this.AddState(49,new gppg.State(-54));
		this.AddState(50,new gppg.State(-55));
		this.AddState(51,new gppg.State(-56));
		this.AddState(52,new gppg.State(new int[]{18,53}));
		this.AddState(53,new gppg.State(new int[]{3,54}));
		this.AddState(54,new gppg.State(-47));
		this.AddState(55,new gppg.State(new int[]{4,56,16,52},new int[]{-26,62}));
		this.AddState(56,new gppg.State(new int[]{5,47,6,48,8,49,10,50,9,51,7,46},new int[]{-9,57}));
		this.AddState(57,new gppg.State(new int[]{13,58,11,59}));
		this.AddState(58,new gppg.State(-41));
		this.AddState(59,new gppg.State(new int[]{4,36,15,34,12,35,23,37,25,43,26,33,14,32},new int[]{-10,60,-32,45,-33,42,-34,31}));
		this.AddState(60,new gppg.State(new int[]{13,61,27,27,22,40}));
		this.AddState(61,new gppg.State(-42));
		this.AddState(62,new gppg.State(new int[]{3,18},new int[]{-27,63}));
		this.AddState(63,new gppg.State(new int[]{15,64}));
		this.AddState(64,new gppg.State(new int[]{13,65}));
		this.AddState(65,new gppg.State(new int[]{16,15},new int[]{-28,66}));
		this.AddState(66,new gppg.State(new int[]{16,12},new int[]{-29,67}));
		this.AddState(67,new gppg.State(-40));
		this.AddState(68,new gppg.State(new int[]{4,69}));
		this.AddState(69,new gppg.State(new int[]{3,70}));
		this.AddState(70,new gppg.State(new int[]{3,72},new int[]{-31,71}));
		this.AddState(71,new gppg.State(-45));
		this.AddState(72,new gppg.State(new int[]{18,73}));
		this.AddState(73,new gppg.State(new int[]{3,74}));
		this.AddState(74,new gppg.State(-46));
		this.AddState(75,new gppg.State(-37));
		this.AddState(76,new gppg.State(-3));
		this.AddState(77,new gppg.State(new int[]{29,129,28,-6,3,-6},new int[]{-6,78}));
		this.AddState(78,new gppg.State(new int[]{28,122,3,-11},new int[]{-7,79}));
		this.AddState(79,new gppg.State(new int[]{3,135},new int[]{-8,80,-11,81,-16,82,-12,142,-14,156}));
		this.AddState(80,new gppg.State(-5));
		this.AddState(81,new gppg.State(-12));
		this.AddState(82,new gppg.State(-9,new int[]{-5,83}));
		this.AddState(83,new gppg.State(new int[]{29,129,28,-6,13,-6,4,-6,34,-6,16,-6},new int[]{-6,84}));
		this.AddState(84,new gppg.State(new int[]{28,122,13,90,4,91,34,100,16,-25},new int[]{-13,85,-18,121,-19,95,-23,96,-20,106,-21,107,-22,113}));
		this.AddState(85,new gppg.State(new int[]{16,86,13,90,4,91,34,100},new int[]{-18,89,-19,95,-23,96,-20,106,-21,107,-22,113}));
		this.AddState(86,new gppg.State(new int[]{30,87}));
		this.AddState(87,new gppg.State(new int[]{3,88}));
		this.AddState(88,new gppg.State(-19));
		this.AddState(89,new gppg.State(-24));
		this.AddState(90,new gppg.State(-26));
		this.AddState(91,new gppg.State(new int[]{11,92,4,-34,13,-34}));
		this.AddState(92,new gppg.State(new int[]{14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,93,-32,45,-33,42,-34,31}));
		this.AddState(93,new gppg.State(new int[]{13,94,27,27,22,40}));
		this.AddState(94,new gppg.State(-27));
		this.AddState(95,new gppg.State(-28));
		this.AddState(96,new gppg.State(new int[]{36,97}));
		this.AddState(97,new gppg.State(new int[]{16,-25,48,-25,33,-25,13,90,4,91,34,100,46,118},new int[]{-17,98,-18,99,-19,95,-23,96,-20,106,-21,107,-22,113}));
		this.AddState(98,new gppg.State(-36));
		this.AddState(99,new gppg.State(-21));
		this.AddState(100,new gppg.State(new int[]{4,101}));
		this.AddState(101,new gppg.State(new int[]{11,102}));
		this.AddState(102,new gppg.State(new int[]{14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,103,-32,45,-33,42,-34,31}));
		this.AddState(103,new gppg.State(new int[]{35,104,27,27,22,40}));
		this.AddState(104,new gppg.State(new int[]{14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,105,-32,45,-33,42,-34,31}));
		this.AddState(105,new gppg.State(new int[]{27,27,22,40,36,-35}));
		this.AddState(106,new gppg.State(-29));
		this.AddState(107,new gppg.State(new int[]{13,108,32,109}));
		this.AddState(108,new gppg.State(-30));
		this.AddState(109,new gppg.State(new int[]{4,110}));
		this.AddState(110,new gppg.State(new int[]{11,111}));
		this.AddState(111,new gppg.State(new int[]{14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,112,-32,45,-33,42,-34,31}));
		this.AddState(112,new gppg.State(new int[]{27,27,22,40,13,-33,32,-33}));
		this.AddState(113,new gppg.State(new int[]{13,117,4,114}));
		this.AddState(114,new gppg.State(new int[]{11,115}));
		this.AddState(115,new gppg.State(new int[]{14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,116,-32,45,-33,42,-34,31}));
		this.AddState(116,new gppg.State(new int[]{27,27,22,40,13,-32,32,-32}));
		this.AddState(117,new gppg.State(-31));
		this.AddState(118,new gppg.State(new int[]{13,90,4,91,34,100,48,-25},new int[]{-13,119,-18,121,-19,95,-23,96,-20,106,-21,107,-22,113}));
		this.AddState(119,new gppg.State(new int[]{48,120,13,90,4,91,34,100},new int[]{-18,89,-19,95,-23,96,-20,106,-21,107,-22,113}));
		this.AddState(120,new gppg.State(-22));
		this.AddState(121,new gppg.State(-23));
		this.AddState(122,new gppg.State(new int[]{5,47,6,48,8,49,10,50,9,51,7,46},new int[]{-9,123}));
		this.AddState(123,new gppg.State(new int[]{4,124}));
		this.AddState(124,new gppg.State(new int[]{13,125,11,126}));
		this.AddState(125,new gppg.State(-7));
		this.AddState(126,new gppg.State(new int[]{14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,127,-32,45,-33,42,-34,31}));
		this.AddState(127,new gppg.State(new int[]{13,128,27,27,22,40}));
		this.AddState(128,new gppg.State(-8));
		this.AddState(129,new gppg.State(new int[]{5,47,6,48,8,49,10,50,9,51,7,46},new int[]{-9,130}));
		this.AddState(130,new gppg.State(new int[]{4,131}));
		this.AddState(131,new gppg.State(new int[]{11,132}));
		this.AddState(132,new gppg.State(new int[]{14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,133,-32,45,-33,42,-34,31}));
		this.AddState(133,new gppg.State(new int[]{13,134,27,27,22,40}));
		this.AddState(134,new gppg.State(-10));
		this.AddState(135,new gppg.State(new int[]{31,138,30,136}));
		this.AddState(136,new gppg.State(new int[]{3,137}));
		this.AddState(137,new gppg.State(-20));
		this.AddState(138,new gppg.State(new int[]{4,139}));
		this.AddState(139,new gppg.State(new int[]{32,140}));
		this.AddState(140,new gppg.State(new int[]{5,47,6,48,8,49,10,50,9,51,7,46},new int[]{-9,141}));
		this.AddState(141,new gppg.State(-16));
		this.AddState(142,new gppg.State(-9,new int[]{-5,143}));
		this.AddState(143,new gppg.State(new int[]{29,129,28,-6,13,-6,4,-6,34,-6,33,-6},new int[]{-6,144}));
		this.AddState(144,new gppg.State(new int[]{28,122,33,-25,13,90,4,91,34,100},new int[]{-13,145,-18,121,-19,95,-23,96,-20,106,-21,107,-22,113}));
		this.AddState(145,new gppg.State(new int[]{33,146,13,90,4,91,34,100},new int[]{-18,89,-19,95,-23,96,-20,106,-21,107,-22,113}));
		this.AddState(146,new gppg.State(new int[]{13,147,14,32,26,33,15,34,12,35,4,36,23,37,25,43},new int[]{-10,151,-32,45,-33,42,-34,31}));
		this.AddState(147,new gppg.State(new int[]{16,148}));
		this.AddState(148,new gppg.State(new int[]{31,149}));
		this.AddState(149,new gppg.State(new int[]{3,150}));
		this.AddState(150,new gppg.State(-13));
		this.AddState(151,new gppg.State(new int[]{13,152,27,27,22,40}));
		this.AddState(152,new gppg.State(new int[]{16,153}));
		this.AddState(153,new gppg.State(new int[]{31,154}));
		this.AddState(154,new gppg.State(new int[]{3,155}));
		this.AddState(155,new gppg.State(-14));
		this.AddState(156,new gppg.State(-17,new int[]{-15,157}));
		this.AddState(157,new gppg.State(new int[]{3,158,32,159}));
		this.AddState(158,new gppg.State(-15));
		this.AddState(159,new gppg.State(new int[]{5,47,6,48,8,49,10,50,9,51,7,46},new int[]{-9,160}));
		this.AddState(160,new gppg.State(new int[]{4,161}));
		this.AddState(161,new gppg.State(-18));
		this.AddState(162,new gppg.State(-4));

		// Each Rule gives its left-hand nonterminal as a negative number and its right-hand side
		// as a sequence, with positive numbers for terminals and negative ones for nonterminals.
		// The length of that sequence decides how far below value_stack.top each action in
		// DoAction reaches.
		rules = new gppg.Rule[70];
		// Nonterminal -n is named by nonTerminals[n]. So rule 5 below, -4 → -5 -6 -7 -8, reads
		// Main → ConstDecls VarDecls FuncList MainDecl, matching the comment on case 5.
		rules[1] = new gppg.Rule(-2, new[]{-1,2});
		rules[2] = new gppg.Rule(-1, new[]{-3});
		rules[3] = new gppg.Rule(-1, new[]{-4});
		rules[4] = new gppg.Rule(-1, new[]{1});
		rules[5] = new gppg.Rule(-4, new[]{-5,-6,-7,-8});
		rules[6] = new gppg.Rule(-6, new int[]{});
		rules[7] = new gppg.Rule(-6, new int[]{-6,28,-9,4,13});
		rules[8] = new gppg.Rule(-6, new int[]{-6,28,-9,4,11,-10,13});
		rules[9] = new gppg.Rule(-5, new int[]{});
		rules[10] = new gppg.Rule(-5, new int[]{-5,29,-9,4,11,-10,13});
		rules[11] = new gppg.Rule(-7, new int[]{});
		rules[12] = new gppg.Rule(-7, new int[]{-7,-11});
		rules[13] = new gppg.Rule(-11, new int[]{-12,-5,-6,-13,33,13,16,31,3});
		rules[14] = new gppg.Rule(-11, new int[]{-12,-5,-6,-13,33,-10,13,16,31,3});
		rules[15] = new gppg.Rule(-12, new int[]{-14,-15,3});
		rules[16] = new gppg.Rule(-14, new int[]{3,31,4,32,-9});
		rules[17] = new gppg.Rule(-15, new int[]{});
		rules[18] = new gppg.Rule(-15, new int[]{-15,32,-9,4});
		rules[19] = new gppg.Rule(-8, new int[]{-16,-5,-6,-13,16,30,3});
		rules[20] = new gppg.Rule(-16, new int[]{3,30,3});
		rules[21] = new gppg.Rule(-17, new int[]{-18});
		rules[22] = new gppg.Rule(-17, new int[]{46,-13,48});
		rules[23] = new gppg.Rule(-13, new int[]{-18});
		rules[24] = new gppg.Rule(-13, new int[]{-13,-18});
		rules[25] = new gppg.Rule(-18, new int[]{});
		rules[26] = new gppg.Rule(-18, new int[]{13});
		rules[27] = new gppg.Rule(-18, new int[]{4,11,-10,13});
		rules[28] = new gppg.Rule(-18, new int[]{-19});
		rules[29] = new gppg.Rule(-18, new int[]{-20});
		rules[30] = new gppg.Rule(-20, new int[]{-21,13});
		rules[31] = new gppg.Rule(-20, new int[]{-22,13});
		rules[32] = new gppg.Rule(-21, new int[]{-22,4,11,-10});
		rules[33] = new gppg.Rule(-21, new int[]{-21,32,4,11,-10});
		rules[34] = new gppg.Rule(-22, new int[]{4});
		rules[35] = new gppg.Rule(-23, new int[]{34,4,11,-10,35,-10});
		rules[36] = new gppg.Rule(-19, new int[]{-23,36,-17});
		rules[37] = new gppg.Rule(-3, new int[]{-24});
		rules[38] = new gppg.Rule(-3, new int[]{-3,-24});
		rules[39] = new gppg.Rule(-24, new int[]{-25,-26,-27,15,13,-28,-29});
		rules[40] = new gppg.Rule(-24, new int[]{-30,-26,-27,15,13,-28,-29});
		rules[41] = new gppg.Rule(-25, new int[]{-30,4,-9,13});
		rules[42] = new gppg.Rule(-25, new int[]{-30,4,-9,11,-10,13});
		rules[43] = new gppg.Rule(-25, new int[]{-25,4,-9,13});
		rules[44] = new gppg.Rule(-25, new int[]{-25,4,-9,11,-10,13});
		rules[45] = new gppg.Rule(-30, new int[]{3,4,3,-31});
		rules[46] = new gppg.Rule(-31, new int[]{3,18,3});
		rules[47] = new gppg.Rule(-26, new int[]{16,18,3});
		rules[48] = new gppg.Rule(-27, new int[]{3,17,3});
		rules[49] = new gppg.Rule(-28, new int[]{16,17,3});
		rules[50] = new gppg.Rule(-29, new int[]{16,19,3});
		rules[51] = new gppg.Rule(-9, new int[]{7});
		rules[52] = new gppg.Rule(-9, new int[]{5});
		rules[53] = new gppg.Rule(-9, new int[]{6});
		rules[54] = new gppg.Rule(-9, new int[]{8});
		rules[55] = new gppg.Rule(-9, new int[]{10});
		rules[56] = new gppg.Rule(-9, new int[]{9});
		rules[57] = new gppg.Rule(-10, new int[]{-10,27,-32});
		rules[58] = new gppg.Rule(-10, new int[]{-10,22,-32});
		rules[59] = new gppg.Rule(-10, new int[]{-32});
		rules[60] = new gppg.Rule(-32, new int[]{-32,21,-33});
		rules[61] = new gppg.Rule(-32, new int[]{-33});
		rules[62] = new gppg.Rule(-33, new int[]{-34});
		rules[63] = new gppg.Rule(-33, new int[]{23,-10,24});
		rules[64] = new gppg.Rule(-33, new int[]{25,-33});
		rules[65] = new gppg.Rule(-34, new int[]{14});
		rules[66] = new gppg.Rule(-34, new int[]{26});
		rules[67] = new gppg.Rule(-34, new int[]{15});
		rules[68] = new gppg.Rule(-34, new int[]{12});
		rules[69] = new gppg.Rule(-34, new int[]{4});




		// Indexed by the absolute value of a nonterminal number. Index 0 is a blank placeholder,
		// so "Script" is -1 and "Value" is -34.
		this.nonTerminals = new string[]{
			"",
			"Script",
			"$accept",
			"EntryList",
			"Main",
			"ConstDecls",
			"VarDecls",
			"FuncList",
			"MainDecl",
			"TypeName",
			"Expr",
			"FuncDecl",
			"FD2",
			"InstrBlock",
			"FD1",
			"ParamList",
			"MD1",
			"InstrList",
			"Instruction",
			"ForLoop",
			"KeyWord",
			"KW1",
			"KW2",
			"FL1",
			"Entry",
			"M2",
			"InParamEnd",
			"CodeNameBegin",
			"CodeNameEnd",
			"ActionEnd",
			"M1",
			"InParamBegin",
			"Term",
			"Fact",
			"Value"
		};
	}
	/// <summary>
	/// Runs the semantic action for the rule just reduced. For a rule with n right-hand symbols,
	/// value_stack.top-n is the first symbol and top-1 is the last. The result goes into yyval,
	/// which the base parser pushes as the new nonterminal's value. Rules with no case here (1 to
	/// 3, 37, 38 and 47 to 50) run no action.
	/// </summary>
	protected override void DoAction(int action)
	{
		switch (action)
		{
			// Reducing Script to its single-terminal alternative ends the parse with an exception.
			case 4:
			{
				throw new System.Exception("Compilation asfsdfsdferror");
			}
			case 5: //Main : ConstDecls VarDecls FuncList MainDecl
			{
				// Constants come before variables in the fields text because ConstDecls is the
				// first symbol of the rule.
				Interpreter.mCSCodeFields.Add(value_stack.array[value_stack.top-4].value + value_stack.array[value_stack.top-3].value);
				Interpreter.mCSCodeMethods.Add(value_stack.array[value_stack.top-2].value);
				Interpreter.mCSCodeUpdate.Add(value_stack.array[value_stack.top-1].value);
				// The initialize list receives a fixed comment text, since no rule produces
				// initialization code.
				Interpreter.mCSCodeInitialize.Add("/*not yet*/");
				break;
			}
			case 6: //VarDecls :
			{
								
				// Empty-list rules yield "", which gives the left-recursive rules that extend the
				// list a string to append to.
				yyval.value = "";
				break;
			}
			// VarDecls → VarDecls token TypeName name token. The TypeName text becomes the
			// symbol's type, and the name token becomes its identifier.
			case 7:
			{
				
				SymbolTable.CVarInfo var = new SymbolTable.CVarInfo(value_stack.array[value_stack.top-2].value, value_stack.array[value_stack.top-3].value);
				var.DeclarationLvl = declLvl;
				Interpreter.mST.Add(var);
				// A variable inside a function body is also recorded on that function. At global
				// level, before any function header has been reduced, actFunc is still null.
				if(actFunc != null)
					actFunc.AddVar(var);

				// The script's "real" is written as C# "float", and every other type name is
				// copied unchanged. For example, an int variable named count gives "int count;\n"
				// appended to the earlier declarations.
				string type = value_stack.array[value_stack.top-3].value;
				if(value_stack.array[value_stack.top-3].value == "real")
					type = "float";

				yyval.value = value_stack.array[value_stack.top-5].value + type + " " + value_stack.array[value_stack.top-2].value + ";\n";
				break;
			}
			case 8:
			{
				
				// Same as case 7, but for seven symbols ending in an initial expression. The
				// expression's text at top-2 is stored as the value and also written after " = ".
				SymbolTable.CVarInfo var = new SymbolTable.CVarInfo(value_stack.array[value_stack.top-4].value, value_stack.array[value_stack.top-5].value);
				// Passes the raw expression text and the declared type, so the symbol table does
				// its own conversion. The expression's own SemInfo type is not compared with the
				// declared type here.
				var.SetVal(value_stack.array[value_stack.top-2].value, var.VarType);
				var.DeclarationLvl = declLvl;
				Interpreter.mST.Add(var);
				if(actFunc != null)
					actFunc.AddVar(var);

				string type = value_stack.array[value_stack.top-5].value;
				if(value_stack.array[value_stack.top-5].value == "real")
					type = "float";

				yyval.value = value_stack.array[value_stack.top-7].value + type + " " + value_stack.array[value_stack.top-4].value + " = " + value_stack.array[value_stack.top-2].value + ";\n"; 
				break;
			}
			case 9: //ConstDecls :
			{
				yyval.value = "";
				break;
			}
			// ConstDecls form of case 8. The same text is emitted, but the symbol is flagged
			// IsConst.
			case 10:
			{
				
				SymbolTable.CVarInfo var = new SymbolTable.CVarInfo(value_stack.array[value_stack.top-4].value, value_stack.array[value_stack.top-5].value);
				var.SetVal(value_stack.array[value_stack.top-2].value, var.VarType);
				var.IsConst = true;
				var.DeclarationLvl = declLvl;
				Interpreter.mST.Add(var);
				if(actFunc != null)
					actFunc.AddVar(var);

				string type = value_stack.array[value_stack.top-5].value;
				if(value_stack.array[value_stack.top-5].value == "real")
					type = "float";

				yyval.value = value_stack.array[value_stack.top-7].value + type + " " + value_stack.array[value_stack.top-4].value + " = " + value_stack.array[value_stack.top-2].value + ";\n"; 
				break;
			}
			case 11: //FuncList :
			{
				yyval.value = "";
				break;
			}
			// Functions are emitted in source order by appending each FuncDecl's text to the text
			// gathered so far.
			case 12: //FuncList : FuncList FuncDecl
			{
				yyval.value = value_stack.array[value_stack.top-2].value + value_stack.array[value_stack.top-1].value;
				break;
			}
			// FuncDecl without a return expression. It joins header, constants, variables and
			// body, then the text of the token after the body, then closes the method with
			// ";\n}\n". The last four tokens add no text.
			case 13:
			{
				yyval.value = value_stack.array[value_stack.top-9].value + value_stack.array[value_stack.top-8].value + value_stack.array[value_stack.top-7].value + value_stack.array[value_stack.top-6].value + value_stack.array[value_stack.top-5].value + ";\n}\n";
				break;
			}
			// FuncDecl with a return expression. It is like case 13, except that a space and the
			// expression text go between that token's text and ";\n}\n".
			case 14:
			{
				yyval.value = value_stack.array[value_stack.top-10].value + value_stack.array[value_stack.top-9].value + value_stack.array[value_stack.top-8].value + value_stack.array[value_stack.top-7].value + value_stack.array[value_stack.top-6].value + " " + value_stack.array[value_stack.top-5].value + ";\n}\n";
				break;
			}
			// FD2 → FD1 ParamList token. Each parameter from case 18 ends in ", ", so the last two
			// characters are cut off before the closing parenthesis.
			case 15:
			{
				// With no parameters, ParamList is "", so length is -2 and nothing is removed. For
				// example, " int a,  float b, " becomes " int a,  float b" and produces "public
				// int f( int a,  float b){\n".
				int length = value_stack.array[value_stack.top-2].value.Length-2;
				if(length >= 0)
					value_stack.array[value_stack.top-2].value = value_stack.array[value_stack.top-2].value.Remove(length);
				yyval.value = value_stack.array[value_stack.top-3].value + value_stack.array[value_stack.top-2].value + "){\n";
				break;
			}
			// FD1 registers the function in the symbol table. Its name is the third symbol and its
			// return type is the TypeName at the end.
			case 16:
			{
				SymbolTable.CFuncInfo func = new SymbolTable.CFuncInfo(value_stack.array[value_stack.top-3].value, value_stack.array[value_stack.top-1].value);
				Interpreter.mST.Add(func);
				// Must happen before any parameter is reduced, because case 18 adds each parameter
				// to actFunc. Every following declaration until the next header is attached to
				// this function.
				actFunc = func;
				// Declarations reduced from here on, including later functions and the main block,
				// are tagged as function level.
				declLvl = SymbolTable.DecLvl.DL_Function;

				string type = value_stack.array[value_stack.top-1].value;
				if(type == "real")
					type = "float";

				yyval.value = "public "+ type +" " + value_stack.array[value_stack.top-3].value + "(";
				break;
			}
			case 17: //ParamList :
			{
				yyval.value = "";
				break;
			}
			// ParamList → ParamList token TypeName name. The parameter goes both into the current
			// function's argument list and, flagged IsParam, into the shared symbol table.
			case 18:
			{
				SymbolTable.CVarInfo param = new SymbolTable.CVarInfo(value_stack.array[value_stack.top-1].value, value_stack.array[value_stack.top-2].value);
				param.IsParam = true;
				actFunc.AddArg(param);
				Interpreter.mST.Add(param);

				string type = value_stack.array[value_stack.top-2].value;
				if(type == "real")
					type = "float";

				// Each parameter adds a space, its C# type, a space, its name and ", ". Case 15
				// removes the final separator.
				yyval.value = value_stack.array[value_stack.top-4].value +" "+type+" "+ value_stack.array[value_stack.top-1].value + ", ";
				break;
			}
			// MainDecl joins the MD1 header, constants, variables and body, then closes the method
			// with "\n}\n". The last three tokens add no text.
			case 19:
			{
				yyval.value = value_stack.array[value_stack.top-7].value + value_stack.array[value_stack.top-6].value + value_stack.array[value_stack.top-5].value + value_stack.array[value_stack.top-4].value + "\n}\n";
				break;
			}
			// MD1 registers a void function named "update" and makes it current, so variables
			// declared in the main block are attached to it.
			case 20:
			{
				SymbolTable.CFuncInfo func = new SymbolTable.CFuncInfo("update", "void");
				Interpreter.mST.Add(func);
				actFunc = func;
				declLvl = SymbolTable.DecLvl.DL_Function;
				yyval.value = "public void Update (){\n";
				break;
			}
			case 21: //InstrList : Instruction
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			// InstrList in braces wraps its InstrBlock in a C# block. A for loop whose body is a
			// single Instruction (case 21) gets no braces.
			case 22:
			{
				yyval.value = "{\n" + value_stack.array[value_stack.top-2].value + "}\n";
				break;
			}
			case 23: //InstrBlock : Instruction
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			// Instructions are appended in source order. Each one already ends with its own
			// newline.
			case 24: //InstrBlock : InstrBlock Instruction
			{
									yyval.value = value_stack.array[value_stack.top-2].value + value_stack.array[value_stack.top-1].value;
				break;
			}
			case 25: //Instruction :
			{
				yyval.value = "";
				break;
			}
			// A lone token becomes an empty C# statement.
			case 26:
			{
				yyval.value = ";\n";
				break;
			}
			// Assignment: name token Expr token. The name must already be in the symbol table.
			case 27:
			{
				// The cast to CVarInfo throws InvalidCastException if the name belongs to a record
				// or function entry.
				SymbolTable.CVarInfo var = (SymbolTable.CVarInfo) Interpreter.mST.Get(value_stack.array[value_stack.top-4].value);
				if (var == null)
					throw new System.Exception("variable not declared");
				// The variable's declared type must equal the expression's type, as set by cases
				// 57 to 69. A mismatch throws the same message as a missing variable.
				if(var.VarType != value_stack.array[value_stack.top-2].type)
					throw new System.Exception("variable not declared");
				yyval.value = value_stack.array[value_stack.top-4].value + " = " + value_stack.array[value_stack.top-2].value + ";\n";
				
				break;
			}
			case 28: //Instruction : ForLoop
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			case 29: //Instruction : KeyWord
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			// A call with named arguments. The argument text from KW1 is closed with ");\n".
			case 30:
			{
				yyval.value = value_stack.array[value_stack.top-2].value+");\n";
				break;
			}
			case 31:
			{
				yyval.value = value_stack.array[value_stack.top-2].value+");\n";
				break;
			}
			// First named argument: KW2 name token Expr. The argument must match the record field
			// at paramIndex, both by identifier and by type.
			case 32:
			{
				// Arguments are matched by position, so they must follow the order in which the
				// record's fields were declared. Expr cannot contain a call, so only one call at a
				// time uses recInfo and paramIndex.
				SymbolTable.CVarInfo var = (SymbolTable.CVarInfo)recInfo.VarList[paramIndex++];
				if (var.Ident != value_stack.array[value_stack.top-3].value)
					throw new System.Exception("bad parameter");
				if(var.VarType != value_stack.array[value_stack.top-1].type)
					throw new System.Exception("bad parameter");
				// Only the expression text is output, placed after the "codename( " prefix from
				// case 34. The argument name itself is not emitted.
				yyval.value = value_stack.array[value_stack.top-4].value+value_stack.array[value_stack.top-1].value;
				break;
			}
			// Each further argument: KW1 token name token Expr. It is checked against the next
			// field in the same way and added after ", ".
			case 33:
			{
				SymbolTable.CVarInfo var = (SymbolTable.CVarInfo)recInfo.VarList[paramIndex++];
				if (var.Ident != value_stack.array[value_stack.top-3].value)
					throw new System.Exception("bad parameter");
				if(var.VarType != value_stack.array[value_stack.top-1].type)
					throw new System.Exception("bad parameter");
				// For example, with fields x then y, arguments 1 and 2 give " Move ( 1, 2",
				// assuming the stored codename text is "\"Move\"".
				yyval.value = value_stack.array[value_stack.top-5].value+", "+ value_stack.array[value_stack.top-1].value;
				break;
			}
			// A name token starting a call is looked up as a record, and the record becomes the
			// target for the argument checks.
			case 34:
			{
				SymbolTable.CRecordInfo entry = (SymbolTable.CRecordInfo)Interpreter.mST.Get(value_stack.array[value_stack.top-1].value);
				if (entry == null)
					throw new System.Exception("variable not declared");

				// Setting both statics here starts a fresh argument count for every call.
				recInfo = entry;
				paramIndex = 0;
				for (int i = 0; i < entry.VarList.Count; i++)
				{
					SymbolTable.CVarInfo field = (SymbolTable.CVarInfo)entry.VarList[i];
					// The record's "codename" field, added by case 39 or 40, supplies the call's
					// name. Any double quote characters in its text become spaces, and "( " opens
					// the argument list.
					if (field.Ident == "codename")
						yyval.value = field.StringVal.Replace("\"",  " ") + "( ";
				}
				break;
			}
			// FL1 → token name token Expr token Expr. It builds a C# for header from the loop
			// variable, the start expression at top-3 and the end expression at top-1.
			case 35:
			{
				SymbolTable.CVarInfo var = (SymbolTable.CVarInfo) Interpreter.mST.Get(value_stack.array[value_stack.top-5].value);
				if (var == null)
					throw new System.Exception("variable not declared");
				// The loop variable, the start and the end must all be int.
				if (var.VarType != SymbolTable.EVarType.VT_Int || value_stack.array[value_stack.top-3].type != SymbolTable.EVarType.VT_Int || value_stack.array[value_stack.top-1].type != SymbolTable.EVarType.VT_Int)
					throw new System.Exception("bad type in for loop");
				string op;
				string op2;
				// If the direction token's text is "to", the loop counts up. Any other text makes
				// it count down.
				if (value_stack.array[value_stack.top-2].value == "to")
				{
					op = "<=";
					op2 = "++";
				}
				else
				{
					op = ">=";
					op2 = "--";
				}
				// For example, i, 1, "to", 10 gives "for( i = 1; i<=10; i++)\n", while i, 10, any
				// other word, 1 gives "for( i = 10; i>=1; i--)\n".
				yyval.value = "for( " + value_stack.array[value_stack.top-5].value + " = " + value_stack.array[value_stack.top-3].value +
						"; " + value_stack.array[value_stack.top-5].value + op + value_stack.array[value_stack.top-1].value + "; " +
						value_stack.array[value_stack.top-5].value + op2 + ")\n";
				break;
			}
			// ForLoop joins the header from case 35 with the body from case 21 or 22. The middle
			// token adds no text.
			case 36:
			{
				yyval.value = value_stack.array[value_stack.top-3].value + value_stack.array[value_stack.top-1].value;
				break;
			}
			// Entry ends by adding a string field named "codename" to the record created in case
			// 45. Its text is the value of the fourth symbol, which is a token.
			case 39:
			{
				SymbolTable.CVarInfo cod = new SymbolTable.CVarInfo("codename", "string");
				// Added after every declared field, so codename is the record's last field and the
				// positional argument checks see the declared fields first.
				cod.StringVal = value_stack.array[value_stack.top-4].value;
				SymbolTable.CRecordInfo r = (SymbolTable.CRecordInfo) Interpreter.mST.Get(entryName);
				r.AddVar(cod);
				break;
			}
			case 40:
			{
				SymbolTable.CVarInfo cod = new SymbolTable.CVarInfo("codename", "string");
				cod.StringVal = value_stack.array[value_stack.top-4].value;
				SymbolTable.CRecordInfo r = (SymbolTable.CRecordInfo) Interpreter.mST.Get(entryName);
				r.AddVar(cod);
				break;
			}
			// Adds an entry field with no default, taking its name from top-3 and its type from
			// the TypeName at top-2.
			case 41:
			{
				SymbolTable.CRecordInfo rec = (SymbolTable.CRecordInfo) Interpreter.mST.Get(entryName);
				SymbolTable.CVarInfo var = new SymbolTable.CVarInfo(value_stack.array[value_stack.top-3].value, value_stack.array[value_stack.top-2].value);
				rec.AddVar(var);
				break;
			}
			// Adds an entry field with a default value, converting the expression text according
			// to the field's declared type.
			case 42:
			{
				SymbolTable.CRecordInfo rec = (SymbolTable.CRecordInfo) Interpreter.mST.Get(entryName);
				SymbolTable.CVarInfo var = new SymbolTable.CVarInfo(value_stack.array[value_stack.top-5].value, value_stack.array[value_stack.top-4].value);
				// Only text that forms a single literal parses. Compound text such as "1 + 2"
				// makes int.Parse throw FormatException. A type outside the four listed cases gets
				// no default.
				switch (var.VarType)
				{
					case(SymbolTable.EVarType.VT_Int):
						var.IntVal = int.Parse(value_stack.array[value_stack.top-2].value);
						break;
					case (SymbolTable.EVarType.VT_Real):
						// Real literals get an "f" suffix in case 66, so it is removed before
						// parsing. For example, "2.5f" becomes "2.5", which the invariant culture
						// reads as 2.5 whatever the machine's locale.
						value_stack.array[value_stack.top-2].value = value_stack.array[value_stack.top-2].value.TrimEnd('f');
						var.RealVal = (float)double.Parse(value_stack.array[value_stack.top-2].value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					case (SymbolTable.EVarType.VT_Bool):
						// bool.Parse accepts "true" or "false" in any letter case, and throws on
						// any other text.
						var.BoolVal = bool.Parse(value_stack.array[value_stack.top-2].value);
						break;	
					case (SymbolTable.EVarType.VT_String):
						var.StringVal = value_stack.array[value_stack.top-2].value;
						break;
				}
				rec.AddVar(var);
				break;
			}
			case 43:
			{
				SymbolTable.CRecordInfo rec = (SymbolTable.CRecordInfo) Interpreter.mST.Get(entryName);
				SymbolTable.CVarInfo var = new SymbolTable.CVarInfo(value_stack.array[value_stack.top-3].value, value_stack.array[value_stack.top-2].value);
				rec.AddVar(var);
				break;
			}
			case 44:
			{
				SymbolTable.CRecordInfo rec = (SymbolTable.CRecordInfo) Interpreter.mST.Get(entryName);
				SymbolTable.CVarInfo var = new SymbolTable.CVarInfo(value_stack.array[value_stack.top-5].value, value_stack.array[value_stack.top-4].value);
				switch (var.VarType)
				{
					case(SymbolTable.EVarType.VT_Int):
						var.IntVal = int.Parse(value_stack.array[value_stack.top-2].value); 
						break;
					case (SymbolTable.EVarType.VT_Real):
						value_stack.array[value_stack.top-2].value = value_stack.array[value_stack.top-2].value.TrimEnd('f');
						var.RealVal = (float)double.Parse(value_stack.array[value_stack.top-2].value, System.Globalization.CultureInfo.InvariantCulture);
						break;
					case (SymbolTable.EVarType.VT_Bool):
						var.BoolVal = bool.Parse(value_stack.array[value_stack.top-2].value);
						break;	
					case (SymbolTable.EVarType.VT_String):
						var.StringVal = value_stack.array[value_stack.top-2].value;
						break;
				}
				rec.AddVar(var);
				break;
			}
			// Creates a new record from the name at top-3 and makes it the target for the field
			// and codename actions that follow. M1 is reduced before any of its fields, so
			// entryName is already set when those actions run.
			case 45:
			{
				SymbolTable.CRecordInfo rec = new SymbolTable.CRecordInfo(value_stack.array[value_stack.top-3].value, null);
				Interpreter.mST.Add(rec);
				entryName = value_stack.array[value_stack.top-3].value;
				break;
			}
			// InParamBegin produces nothing, so its value is whatever the base parser leaves in
			// yyval.
			case 46:
			{
				break;
			}
			// Each TypeName alternative passes the type keyword's text through unchanged. Later
			// actions turn "real" into "float".
			case 51:
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			case 52:
			{
				
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			case 53:
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			case 54:
			{
				
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			case 55:
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			case 56:
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				break;
			}
			// Additive operator: Expr token Term. The token's text chooses the C# operator. Both
			// operands must have the same type, and the result takes the left operand's type.
			case 57:
			{
				// Text other than "+" or "-" matches no case, so yyval gets no new value here.
				switch (value_stack.array[value_stack.top-2].value)
				{
					case "+":
						if (value_stack.array[value_stack.top-3].type != value_stack.array[value_stack.top-1].type)
							throw new System.Exception("Wrong type");
						yyval.value = value_stack.array[value_stack.top-3].value + " + " + value_stack.array[value_stack.top-1].value;
						yyval.type = value_stack.array[value_stack.top-3].type;
						break;
					case "-":
						if(value_stack.array[value_stack.top-3].type != value_stack.array[value_stack.top-1].type)
						throw new System.Exception("Wrong type");
						yyval.value = value_stack.array[value_stack.top-3].value + " - " + value_stack.array[value_stack.top-1].value;
						yyval.type = value_stack.array[value_stack.top-3].type;
						break;
				}
				break;
			}
			// The other additive operator is output as C# "||". It uses the same matching-type
			// rule as case 57.
			case 58:
			{
				if(value_stack.array[value_stack.top-3].type != value_stack.array[value_stack.top-1].type)
					throw new System.Exception("Wrong type");
				yyval.value = value_stack.array[value_stack.top-3].value + " || " + value_stack.array[value_stack.top-1].value;
				yyval.type = value_stack.array[value_stack.top-3].type;
				break;
			}
			// The whole SemInfo is passed up, so both the text and the type reach the parent rule.
			case 59: //Expr : Term
			{
				yyval = value_stack.array[value_stack.top-1];
				break;
			}
			// Multiplicative operator: Term token Fact. Both operands must have the same type, and
			// the result takes the left operand's type.
			case 60:
			{
				switch (value_stack.array[value_stack.top-2].value)
				{
					case "*":
						if(value_stack.array[value_stack.top-3].type != value_stack.array[value_stack.top-1].type)
							throw new System.Exception("Wrong type");

						yyval.value = value_stack.array[value_stack.top-3].value + " * " + value_stack.array[value_stack.top-1].value;
						yyval.type = value_stack.array[value_stack.top-3].type;
						break;
					case "/":
					// "/" and "div" both become C# "/". With two int operands that is integer
					// division.
					case "div":
						if(value_stack.array[value_stack.top-3].type != value_stack.array[value_stack.top-1].type)
							throw new System.Exception("Wrong type");

						yyval.value = value_stack.array[value_stack.top-3].value + " / " + value_stack.array[value_stack.top-1].value;
						yyval.type = value_stack.array[value_stack.top-3].type;
						break;
					// "and" becomes "&&". For example, "a and b" becomes "a && b".
					case "and":
						if(value_stack.array[value_stack.top-3].type != value_stack.array[value_stack.top-1].type)
							throw new System.Exception("Wrong type");

						yyval.value = value_stack.array[value_stack.top-3].value + " && " + value_stack.array[value_stack.top-1].value;
						yyval.type = value_stack.array[value_stack.top-3].type;
						break;	
					// "mod" becomes "%". For example, "7 mod 3" becomes "7 % 3".
					case "mod":
						if(value_stack.array[value_stack.top-3].type != value_stack.array[value_stack.top-1].type)
							throw new System.Exception("Wrong type");

						yyval.value = value_stack.array[value_stack.top-3].value + " % " + value_stack.array[value_stack.top-1].value;
						yyval.type = value_stack.array[value_stack.top-3].type;
						break;
				}
				break;
			}
			case 61: //Term : Fact
			{
				yyval = value_stack.array[value_stack.top-1];
				break;
			}
			case 62: //Fact : Value
			{
				yyval = value_stack.array[value_stack.top-1];
				break;
			}
			// Parenthesised expression. The inner type is kept, and spaces are added around the
			// parentheses, so "x" becomes " ( x ) ".
			case 63:
			{
				yyval.value = " ( " + value_stack.array[value_stack.top-2].value + " ) ";
				yyval.type = value_stack.array[value_stack.top-2].type;
				break;
			}
			// Prefix operator on a Fact, output as "!" before the operand's text.
			case 64:
			{
				// Only bool and int operands are allowed. Real and string operands throw.
				if (value_stack.array[value_stack.top-1].type != SymbolTable.EVarType.VT_Bool && value_stack.array[value_stack.top-1].type != SymbolTable.EVarType.VT_Int)
					throw new System.Exception("Wrong type used");
				yyval.value = "!" + value_stack.array[value_stack.top-1].value;
				yyval.type = value_stack.array[value_stack.top-1].type;
				break;
			}
			// Literal values set the type used in all the type checks above. This token is an int
			// literal.
			case 65:
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				yyval.type = SymbolTable.EVarType.VT_Int;
				break;
			}
			case 66:
			{
				// Real literals get an "f" suffix so the C# code reads them as float. For example,
				// "3.5" becomes "3.5f", and cases 42 and 44 remove the suffix again when parsing
				// defaults.
				yyval.value = value_stack.array[value_stack.top-1].value+"f";
				yyval.type = SymbolTable.EVarType.VT_Real;
				break;
			}
			// This literal is typed as a string. Its text is copied unchanged, so any quotes in it
			// stay in the output.
			case 67:
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				yyval.type = SymbolTable.EVarType.VT_String;
				break;
			}
			case 68:
			{
				yyval.value = value_stack.array[value_stack.top-1].value;
				yyval.type = SymbolTable.EVarType.VT_Bool;
				break;
			}
			// A name used as a value must already be declared. It takes its declared type from the
			// symbol table.
			case 69:
			{
				SymbolTable.CVarInfo var = (SymbolTable.CVarInfo) Interpreter.mST.Get(value_stack.array[value_stack.top-1].value);
				if (var == null)
					throw new System.Exception("variable undeclared");
				yyval.value = value_stack.array[value_stack.top-1].value;
				// Because the type comes from the symbol entry, an undeclared name fails here
				// before any operator check runs.
				yyval.type = var.VarType;
				break;
			}
		}
	}
	
	/// <summary>
	/// Gives a readable name for a terminal in parser messages.
	/// </summary>
	protected override string TerminalToString(int terminal) {
		// Enum.ToString returns the member name when one exists and the digits otherwise. So a
		// number with no Tokens member is shown as the character with that code.
		if(((Tokens)terminal).ToString() != terminal.ToString())
			return ((Tokens)terminal).ToString();

		return CharToString((char)terminal);
	}

	/// <summary>
	/// Adapts analex.Analex to the gppg scanner interface. It passes each token's id and text to
	/// the parser.
	/// </summary>
	public class Scanner : IScanner<SymbolTable.SemInfo, LexLocation> {
		private analex.Analex lex;
		private LexLocation loc;
		/// <summary>
		/// Initialises the analyzer with the given file name before any token is requested.
		/// </summary>
		public Scanner (string fname) {
			this.lex = new analex.Analex ();
			this.lex.Init (fname);
			loc = new LexLocation ();
		}
		public override LexLocation yylloc {
			get { return loc; }
			set { loc = value; }
		}
		/// <summary>
		/// Returns the next token id and stores its text in yylval.value. The SemInfo type field is
		/// not set here, because the actions set it when building values.
		/// </summary>
		public override int yylex() {
			// loc.sLin is passed to Analize. Nothing in this class changes loc, so it changes only
			// if assigned through yylloc.
			SemanticInfo info = lex.Analize (loc.sLin);
			// Tokens with the qComment id are read and dropped in a loop, so the parser never sees
			// comments, even several in a row.
			while (info.tokenId == (int)Tokens.qComment)
				info = lex.Analize (loc.sLin);
			yylval.value = info.tokenVal;
			return info.tokenId;
		}
		/// <summary>
		/// Writes parser error messages to standard error using the composite format string and its
		/// arguments.
		/// </summary>
		public override void yyerror(string format, params object[] args) {
			Console.Error.WriteLine(format, args);
		}
	}
}
