/*
 * Builds one SQL script as a single string that adds 818 rows to SERIES_TBL, one plain INSERT per
 * row with five positional values. A static getter starts from an empty string and appends each
 * statement with a line break in front of it. It returns the text with the last statement and a
 * trailing blank line added. Nothing is cached, so every read rebuilds the same text from the
 * literals. The class opens no connection and runs nothing; it only hands the script to whoever
 * reads the property.
 */
using System.Data.SQLite;

namespace TelviNex
{
	/// <summary>
	/// Declares no fields and no constructor, so an instance carries no state and adds nothing to
	/// what the static property gives. Callers reach the script through the type name. Every value
	/// in the script is a literal in the getter, so changing a row means editing the matching line
	/// below. No outside data is ever merged in.
	/// </summary>
	public class SeriesTable
	{
		/// <summary>
		/// Has only a getter, so the script cannot be replaced from outside. Each read returns a
		/// newly built string. Two reads compare equal by value, but they need not be the same
		/// object. The statements appear in append order. That order matters only if the target
		/// table reacts to insertion order, through constraints or triggers; otherwise any order
		/// gives the same set of 818 rows.
		/// </summary>
		public static string Update_2_2
		{
			get
			{
				// Starting from an empty string keeps text non-null from the first step on.
				// Because every append puts "\r\n" before its statement, the finished script
				// begins with a line break rather than with INSERT. SQLite skips leading
				// whitespace, so the first statement still runs. Code that compares the script's
				// first characters must allow for that line break.
				string text = "";
				// Every statement below has the same shape: two integers, then two integers that
				// bound a span, then a flag written as a quoted text literal '0' or '1'. No column
				// list is given. SQLite therefore binds the five values to the table's columns in
				// their declared order and rejects a statement if the table does not have exactly
				// five columns. Read inclusively, the span here, 7000 to 7999, covers 7999 - 7000
				// + 1 = 1000 integers.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,251,7000,7999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,252,9000,9999,'0');";
				// From here to 280, the second value runs 275, 276, and so on, each with the full
				// span 0 to 9999 and flag '1'. That is six rows of 10000 integers each, 60000 in
				// total. No rows for 449 use second values 253 through 274, so a lookup for those
				// pairs finds nothing in this script.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,275,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,276,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,277,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,278,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,279,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,280,0,9999,'1');";
				// The span ends at 3999, so it covers 4000 integers, and the flag switches back to
				// '0'. The flag is written as quoted text. Under SQLite type affinity, a column
				// declared with INTEGER or NUMERIC affinity stores it as the integer 0 or 1, while
				// a TEXT or untyped column keeps the one-character string. Comparisons elsewhere
				// must match whichever form the schema produces.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (449,281,0,3999,'0');";
				// The first value jumps from 449 to 495 and then to 465 and 664. The script is not
				// sorted by its leading value, so any reader that needs an ordering must ask for
				// it in its query. Rows read back from a SQLite table without ORDER BY come in no
				// guaranteed order.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (495,111,8000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (465,118,3000,3999,'1');";
				// For 664, the span 8000 to 9999 covers 2000 integers, and the next row's span,
				// 4000 to 9999, covers 6000. Spans for one leading value start at different
				// points. A full row always uses the bounds 0 and 9999, while partial rows begin
				// or end at other places.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,388,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,426,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,441,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,442,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,443,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,444,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,445,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,446,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,447,0,9999,'1');";
				// Second values 441 through 447 carry flag '1', and 448 and 449 switch to '0' with
				// the same full span. Neighbouring second values under one leading value can
				// therefore differ in flag. Each row has to be read on its own rather than
				// inferred from its neighbours.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,448,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,449,0,9999,'0');";
				// Here 588 covers 1000 to 1999, which is 1000 integers. Then 708 covers 2000 to
				// 4999, which is 3000 integers. Both sit under 664 alongside the full rows above,
				// so one leading value can mix full spans, partial spans and both flags.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,588,1000,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (664,708,2000,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (686,276,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (686,289,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (686,584,5000,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (612,159,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (612,197,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (612,198,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (612,199,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (624,106,7000,9999,'1');";
				// The pair 624 and 593 appears in two rows, 1000 to 4999 and 6000 to 9999, so 5000
				// to 5999 has no row for this pair. A unique index on the first two columns alone
				// would reject the second statement. An index that also includes the span bounds
				// would accept both. The same two-part shape returns later for 462, 899 and 593.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (624,593,1000,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (624,593,6000,9999,'1');";
				// The upper bound 1499 does not fall on a multiple of 1000. The span 1000 to 1499
				// covers 500 integers. Bounds are written as the literal values the script needs,
				// not rounded to thousands.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (613,133,1000,1499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (615,110,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (615,111,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (615,112,0,6999,'1');";
				// The pair 938 and 131 appears twice, with spans 2000 to 2999 and 3500 to 5999.
				// The 500 integers from 3000 to 3499 fall between them. The second span covers
				// 2500 integers.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (938,131,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (938,131,3500,5999,'0');";
				// Second values 500 and 800, each with the full span and flag '0', appear here for
				// 938. The same pair of rows recurs for 677, 668 and 644. Changing one of these
				// rows therefore does not change the others, which are separate literal
				// statements.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (938,500,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (938,800,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (982,120,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (982,121,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (982,122,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (996,109,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (996,110,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (996,111,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (871,318,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (871,319,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (844,287,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (878,133,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (878,135,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (878,136,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (877,128,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (877,129,0,6999,'1');";
				// Second value 688, mostly with a short span starting at 0 and flag '0', recurs
				// under many leading values in the rows below, such as 862, 314, 639, 636 and 648.
				// Here 0 to 1999 covers 2000 integers, and elsewhere 0 to 999 covers 1000.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (877,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (862,488,1000,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (862,688,0,1999,'0');";
				// The pair 312 and 302 is split into 3000 to 5999 and 6000 to 6999, which meet
				// with no gap and share flag '1'. Together they cover 4000 integers, yet they are
				// stored as two rows. A count of rows per pair gives two. A lookup of one integer
				// matches exactly one of the two rows.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (312,302,3000,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (312,302,6000,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (314,144,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (314,147,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (314,148,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (314,688,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (313,135,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (313,136,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (313,137,0,5999,'1');";
				// This is the 614 run: 292 covers 3000 to 9999, 303 and 304 are full, and 305
				// covers 0 to 2999. Second values 306 to 308 are full rows with flag '0'. The
				// odd-bounded rows at the end of the group follow.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,292,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,303,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,304,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,305,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,306,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,307,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,308,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,432,7000,7999,'0');";
				// The span 6360 to 6999 covers 640 integers, and the next row's span, 4390 to
				// 4999, covers 610. Both bounds are exact values, not multiples of 1000, so they
				// must be copied digit for digit when editing.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,452,6360,6999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (614,543,4390,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (656,411,1000,5999,'0');";
				// The span 8280 to 8499 covers 220 integers. The preceding row for 656, with
				// bounds 1000 to 5999, covers 5000.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (656,666,8280,8499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (639,688,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (636,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (648,688,0,1999,'0');";
				// The span 256 to 499 covers 244 integers. The same bounds recur later for 644
				// with 445 and for 279 with 833. Each is its own statement, so a change to one
				// leaves the others as they are.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (628,544,256,499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (649,532,4256,4499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (649,532,8128,8999,'0');";
				// The span 903 to 1199 crosses from below 1000 to above it and covers 297
				// integers. A reader comparing spans digit by digit instead of numerically would
				// misplace it. The two rows before it for 649 cover 244 and 872 integers.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (649,537,903,1199,'0');";
				// The span 4240 to 4499 covers 260 integers, and the next row's span, 2128 to
				// 2499, covers 372. The two rows for 635 use different second values, so they do
				// not touch each other.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (635,457,4240,4499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (635,552,2128,2499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (961,264,0,4999,'0');";
				// The 962 run starts here: 175 covers 3000 to 9999, which is 7000 integers. Second
				// values 177 through 182 follow as six full rows, 60000 integers, and 183 covers 0
				// to 2999, another 3000. Across 962 that adds up to 70000. No row uses second
				// value 176.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (962,175,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (962,177,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (962,178,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (962,179,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (962,180,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (962,181,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (962,182,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (962,183,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (967,138,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (967,145,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (967,146,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (967,147,0,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (963,149,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (966,116,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (916,118,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (916,119,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (916,120,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (968,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (919,137,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (919,138,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (919,139,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (919,140,0,6999,'1');";
				// The pair 919 and 488 is split into 4000 to 4999 and 5000 to 7999, which meet
				// with no gap and share flag '0'. Together they cover 4000 integers in two rows.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (919,488,4000,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (919,488,5000,7999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (918,113,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (918,117,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (992,113,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (992,114,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (992,115,0,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (992,488,2000,2999,'0');";
				// This is the first row whose leading value has two digits. Its second value has
				// four digits, unlike the three-and-three rows before it. The statement shape does
				// not change, so the table receives these values in the same two integer
				// positions.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,1519,6000,7999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,4314,2000,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6320,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6325,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6361,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6362,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6363,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6364,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6365,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6366,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6367,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6368,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6369,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6370,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6371,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6372,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6373,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6374,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6375,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6376,0,9999,'1');";
				// The pair 55 and 6377 is split at 4999 and 5000, and the two halves carry
				// different flags: '0' for 0 to 4999 and '1' for 5000 to 9999. To find the flag
				// for a given integer under this pair, a reader must compare it with the bounds.
				// Knowing the pair alone does not settle the flag.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6377,0,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6377,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6378,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6379,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6380,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6381,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6382,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6383,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6384,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6385,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6386,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6387,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6388,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6389,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6390,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6391,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6392,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6393,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6394,0,9999,'0');";
				// Under 55, flag '0' holds for 6378 through 6395 and flag '1' from 6396 on. All of
				// these rows are full spans, so each adds 10000 integers regardless of flag.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6395,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6396,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6397,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6398,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6399,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6400,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6401,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6402,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6403,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6404,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6405,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6406,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6407,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6408,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6409,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6410,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6411,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6412,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6413,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6414,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6415,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6416,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6417,0,9999,'1');";
				// The pair 55 and 6418 covers only 0 to 4999, which is 5000 integers, although the
				// rows on both sides are full. Nothing in the script fills 5000 to 9999 for this
				// pair.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6418,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6419,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6420,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6421,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6422,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6423,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,6424,0,9999,'0');";
				// Second value 9001 stands far from the 6361 to 6424 run before it. The full span
				// carries flag '0'. This row ends the 55 group.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (55,9001,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (618,206,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (618,211,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (618,212,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (618,213,0,5999,'1');";
				// For 618, second values 214 and 215 are full rows with flag '0', after 211 to 213
				// with '1'. The first row of the group, 206, covers 6000 to 9999, and 213 covers 0
				// to 5999.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (618,214,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (618,215,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (677,500,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (677,800,0,9999,'0');";
				// The 744 group starts with 229 covering 1000 to 9999, which is 9000 integers.
				// Then 255 is written as two touching rows, 0 to 2999 and 3000 to 9999, which
				// together cover the full 10000. It is stored as two rows rather than one.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,229,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,255,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,255,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,256,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,257,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,258,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,259,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,260,0,9999,'1');";
				// The 744 group ends with 261 covering 0 to 4999 under flag '0', after 256 to 260
				// as full rows under '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (744,261,0,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (733,126,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (733,133,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (747,160,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (747,162,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (747,163,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (747,164,0,7999,'1');";
				// The span 0 to 999 covers 1000 integers and is the only row for 767 in the
				// script.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (767,111,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (727,106,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (741,117,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (741,118,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (741,119,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (754,107,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (754,108,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (754,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (756,115,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (756,116,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (756,489,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (758,105,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (758,107,0,4999,'1');";
				// The pair 757 and 113 is split into 8000 to 8999 and 9000 to 9999, which touch
				// and share flag '1'. Next, 114 covers 7000 to 9999 and 116 covers 0 to 8999. No
				// row uses second value 115 under 757.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (757,113,8000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (757,113,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (757,114,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (757,116,0,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (745,113,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (745,114,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (745,115,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (745,116,0,2999,'1');";
				// The 477 group opens with 258 covering 5000 to 9999 under '0'. Then come nineteen
				// full rows, 381 through 399. Of these, 390 and 391 carry '0' and the other
				// seventeen carry '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,258,5000,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,381,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,382,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,383,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,384,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,385,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,386,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,387,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,388,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,389,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,390,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,391,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,392,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,393,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,394,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,395,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,396,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,397,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,398,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,399,0,9999,'1');";
				// The pair 477 and 688 uses 1000 to 4999, which is 4000 integers. This is a wider
				// span than the 0 to 999 or 0 to 1999 that 688 has under most other leading
				// values.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (477,688,1000,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (461,229,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (461,230,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (461,231,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (461,232,0,9999,'1');";
				// Second value 593 appears under many leading values in this script, including
				// 624, 461, 462, 464, 953, 231, 899 and 867. Here it covers 9000 to 9999, which is
				// 1000 integers.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (461,593,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (461,679,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,153,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,190,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,191,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,192,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,193,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,194,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,195,0,4999,'1');";
				// The pair 462 and 593 repeats the two-part shape seen for 624: 1000 to 4999 and
				// 6000 to 9999. The 1000 integers from 5000 to 5999 have no row for this pair.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,593,1000,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,593,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (462,628,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (464,138,0,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (464,593,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (464,688,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (476,123,4000,9999,'1');";
				// The pair 476 and 124 is written as 0 to 999 and 1000 to 8999. The two rows touch
				// and share a flag, covering 9000 integers together.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (476,124,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (476,124,1000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (417,110,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (417,119,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (418,114,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (418,118,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (468,107,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (468,115,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (429,113,3000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (429,688,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (412,116,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (412,122,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (428,107,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (428,108,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (413,113,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (413,117,0,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (419,118,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (419,120,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (432,108,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (432,110,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (771,296,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (791,107,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (791,108,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (779,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (748,106,6000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (778,488,0,999,'0');";
				// The pair 789 and 598 is split into 1000 to 1999 and 2000 to 2999, which touch
				// and share flag '0'. Both rows are needed to cover 2000 integers.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (789,598,1000,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (789,598,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (743,488,0,999,'0');";
				// The 33 group also uses four-digit second values. It opens with 1799 and 1804,
				// each covering 8000 to 9999. Then come 1812 to 1818, seven full rows with flag
				// '0', and from 1819 on the flag turns to '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1799,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1804,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1812,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1813,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1814,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1815,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1816,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1817,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1818,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1819,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1820,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1821,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1822,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1823,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1824,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1825,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1826,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1827,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1828,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1829,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1830,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1831,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1832,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1833,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1834,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1835,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1836,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1837,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1838,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1839,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1840,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1841,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1842,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1843,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1844,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1845,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1846,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1847,0,9999,'1');";
				// The pair 33 and 1848 stops at 7999, covering 8000 integers. Yet 1847 before it
				// and 1849 after it are full rows, so 8000 to 9999 is missing for this pair only.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1848,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (33,1849,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (322,175,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (322,198,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (322,199,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (322,200,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (322,201,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (341,140,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (341,145,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (341,146,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (392,107,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (392,121,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (392,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (474,108,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (474,126,0,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (474,488,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (317,112,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (317,113,0,2999,'1');";
				// The pair 395 and 113 is a full row with flag '0'. The same second value carries
				// '1' under other leading values, such as 757 and 413, so the flag depends on the
				// pair, not on the second value alone.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (395,113,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (395,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (395,725,3000,3999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (375,115,3000,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (375,119,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (375,120,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (342,105,6000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (342,105,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (342,108,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (358,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (384,110,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (384,111,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (431,105,7000,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (431,105,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (431,488,0,999,'0');";
				// The span 7100 to 7499 covers 400 integers. It is the only row for 321 in the
				// script.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (321,387,7100,7499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (344,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (385,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (386,109,3000,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (315,112,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (315,113,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (315,488,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (388,105,5000,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (357,388,3000,3999,'0');";
				// The span 9800 to 9999 covers 200 integers with flag '0'. The rows after it for
				// 722 use flag '1': 585 covers 3000 to 9999, 625 covers 5000 to 9999, 650 through
				// 659 are ten full rows, and 660 covers 0 to 2999.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,180,9800,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,585,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,625,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,650,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,651,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,652,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,653,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,654,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,655,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,656,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,657,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,658,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,659,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (722,660,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (595,126,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (712,186,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (712,194,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (712,195,0,9999,'1');";
				// The pair 712 and 196 is split into 0 to 3999 and 4000 to 4999, which touch and
				// share flag '1'. Together they cover 5000 integers.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (712,196,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (712,196,4000,4999,'1');";
				// The span 6310 to 8999 covers 2690 integers. It is the only row for 593 as a
				// leading value.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (593,918,6310,8999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,355,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,358,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,360,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,361,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,362,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,363,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,364,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,366,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,367,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,368,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (443,382,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (351,150,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (351,156,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (351,157,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (351,158,0,2999,'1');";
				// The span 8810 to 8999 covers 190 integers with flag '0'. It follows the 351 rows
				// 150, 156, 157 and 158, which use flag '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (351,560,8810,8999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (353,124,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (353,563,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (753,129,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (753,146,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (753,147,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (753,148,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (753,149,0,1999,'1');";
				// For 753, 149 covers 0 to 1999 and 150 covers 0 to 7999. Each row starts at 0, so
				// they do not continue one another's spans.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (753,150,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (715,138,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (715,139,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (786,127,1000,9999,'1');";
				// The pair 786 and 128 is split at 3999 and 4000 into two touching rows with flag
				// '1'. It sits between 127, covering 1000 to 9999, and 129 as a full row.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (786,128,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (786,128,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (786,129,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (786,130,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (354,117,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (354,118,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (447,116,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (447,117,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (424,488,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (459,115,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (459,116,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (425,119,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (425,124,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (425,125,0,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (359,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (777,351,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (777,352,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (777,353,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (734,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (731,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (311,184,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (311,201,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (311,202,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (311,203,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (311,204,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (311,688,1000,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (323,118,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (323,120,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (323,121,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (319,105,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (325,111,3000,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (324,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (389,108,4000,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (327,488,1000,1999,'0');";
				// The 81 group has four-digit second values. From 1948 to 1972 the flags run in
				// blocks: five rows of '0', four of '1', two of '0', seven of '1' and seven of
				// '0'. That adds up to 25 full rows.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1924,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1945,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1948,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1949,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1950,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1951,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1952,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1953,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1954,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1955,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1956,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1957,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1958,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1959,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1960,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1961,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1962,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1963,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1964,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1965,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1966,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1967,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1968,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1969,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1970,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1971,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,1972,0,9999,'0');";
				// Under 81, the rows after that block use spans of 5000 to 9999, 9000 to 9999 and
				// 2000 to 2999. That is 5000, 1000 and 1000 integers, all with flag '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,8225,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,8402,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (81,8669,2000,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (824,119,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (828,134,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (828,135,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,244,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,267,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,268,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,269,0,9999,'1');";
				// The pair 951 and 270 is split into 0 to 2999 and 3000 to 9999, which together
				// cover all 10000 integers in two rows. It sits inside a run from 267 to 276 in
				// which 276 covers only 0 to 1999.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,270,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,270,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,271,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,272,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,273,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,274,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,275,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (951,276,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (995,104,2000,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (953,131,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (953,132,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (953,133,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (953,134,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (953,135,0,9999,'1');";
				// The pair 953 and 136 is a full row with flag '0', right after 135 as a full row
				// with '1'. A span ending at 7999 for 134 appears just above.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (953,136,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (953,593,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (953,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (971,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (954,137,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (954,138,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (954,139,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (954,140,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (958,118,5000,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (958,118,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (958,119,0,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (994,106,1000,9999,'1');";
				// The span 3204 to 3499 covers 296 integers with flag '0'. The 222 group then
				// continues with 699 covering 5000 to 9999, the split pair 707, thirteen full rows
				// from 708 to 720, and 721 covering 0 to 3999.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,221,3204,3499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,699,5000,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,707,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,707,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,708,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,709,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,710,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,711,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,712,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,713,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,714,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,715,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,716,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,717,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,718,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,719,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,720,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (222,721,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (238,688,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (244,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (231,119,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (231,121,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (231,128,0,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (231,129,0,6999,'1');";
				// The pair 231 and 326 covers 0 to 4999, which is 5000 integers. The rows around
				// it for 231 also use other short spans, such as 8000 to 9999 for 387.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (231,326,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (231,387,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (231,593,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (243,114,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (243,115,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (243,115,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (243,116,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (243,488,1000,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (776,596,7000,7999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (764,113,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (764,114,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (249,143,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (227,114,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (233,115,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (233,116,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (236,113,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (236,114,0,6999,'1');";
				// The span 3316 to 3499 covers 184 integers. It is the only row for 237 in the
				// script.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (237,101,3316,3499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (276,113,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (275,106,6000,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (275,106,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (275,107,0,2999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (285,112,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (285,114,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (224,109,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (224,110,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (248,129,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (248,149,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (248,688,0,999,'0');";
				// The span 3700 to 3999 covers 300 integers with flag '0'. For 442, 483 covers
				// only 0 to 4999 under '0', and 484 is full under '0'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (442,278,3700,3999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (442,354,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (442,481,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (442,482,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (442,483,0,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (442,484,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (427,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (414,110,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (441,121,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (441,122,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (448,112,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (448,113,0,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (998,295,0,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (998,296,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (984,177,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (984,178,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (984,179,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (667,337,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (667,338,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (667,339,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (667,488,4000,5999,'0');";
				// The span 5800 to 5999 covers 200 integers. The same bounds appear again for 687
				// with 876, as a separate statement.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (667,724,5800,5999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (668,500,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (668,800,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (687,488,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (687,488,3000,3999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (687,876,5800,5999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (672,488,4000,5999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (698,111,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (698,112,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (698,112,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (698,113,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (698,488,0,999,'0');";
				// The span 6300 to 6999 covers 700 integers. For 698, the second values 112 and
				// 113 before it use spans that split at 4999 and 5000.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (698,867,6300,6999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (696,111,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (696,112,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (697,113,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (697,114,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (697,488,1000,3999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (444,182,5000,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (488,116,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (488,123,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (488,123,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (488,124,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (487,126,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (487,128,0,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (845,104,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (845,106,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (845,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (483,111,4000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (483,111,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (483,112,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (483,113,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (489,117,3000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (489,117,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (489,118,0,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (489,488,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (486,109,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (486,110,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (485,108,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (485,111,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (482,109,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (482,110,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (482,110,1000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (662,319,5000,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (644,431,4500,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (644,442,1380,1999,'0');";
				// The bounds 256 to 499 match those used for 628 with 544 and for 279 with 833,
				// covering 244 integers. For 644, the full rows 500 and 800 follow, as with 938,
				// 677 and 668.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (644,445,256,499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (644,500,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (644,800,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (631,158,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (637,127,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (637,128,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (637,371,7000,7999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (645,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (647,119,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (647,120,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (641,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (634,688,0,1999,'0');";
				// The span 8384 to 9999 covers 1616 integers, and the next row's span, 608 to 999,
				// covers 392.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (643,435,8384,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (643,443,608,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (993,309,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (993,322,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (993,323,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (993,324,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (933,148,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (933,149,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (933,150,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (933,569,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (933,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (917,117,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (917,126,0,5999,'1');";
				// The span 2400 to 2999 covers 600 integers with flag '0', after two 917 rows with
				// flag '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (917,328,2400,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (833,187,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (833,334,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,224,3000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,310,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,311,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,312,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,313,0,1999,'1');";
				// For 899, second value 593 has the same gap at 5000 to 5999 as for 624 and 462.
				// Second value 876 is split into 6000 to 6999 and 7000 to 9999, which touch, so
				// four rows cover these two pairs.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,593,1000,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,593,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,876,6000,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (899,876,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (867,149,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (867,593,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (867,739,4000,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (868,242,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (868,243,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (831,143,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (831,144,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (831,145,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (897,109,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (841,488,1000,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (832,688,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (836,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (835,688,0,1999,'0');";
				// The span 7270 to 7499 covers 230 integers. It is the only row for 246.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (246,416,7270,7499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (241,145,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (241,146,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (241,147,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (241,148,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (241,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (247,110,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (247,118,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (229,325,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (229,332,0,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (229,332,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (229,333,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,129,6450,6999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,232,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,233,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,234,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,235,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,236,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,237,0,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,591,0,9999,'1');";
				// The span 758 to 999 covers 242 integers with flag '0'. For 228, 237 covers only
				// 0 to 4999 under '0', while 232 to 235 are full rows under '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (228,823,758,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (272,154,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (272,168,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (272,169,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (272,170,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (782,170,5000,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (782,183,0,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (922,159,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (922,173,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (922,174,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (783,119,5000,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (924,129,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (924,130,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (924,131,0,5999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (924,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (294,129,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (294,137,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (274,119,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (274,122,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (288,121,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (288,125,0,6999,'1');";
				// The span 1256 to 1499 covers 244 integers. It is the only row for 784.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (784,100,1256,1499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (923,128,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (923,130,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (785,106,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (785,107,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (846,110,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (846,113,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (297,688,0,1999,'0');";
				// The span 832 to 1499 crosses the 999 to 1000 boundary and covers 668 integers. A
				// few rows later, 2256 to 2399 for 296 with 821 covers 144.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (297,956,832,1499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (296,113,1000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (296,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (296,821,2256,2399,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (768,108,3000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (273,122,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (273,123,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (273,124,0,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (282,118,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (282,119,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (765,109,0,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (766,106,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (283,117,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (283,118,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (283,119,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (278,112,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (278,113,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (278,114,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (746,112,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (746,113,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (746,489,1000,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (279,111,7000,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (279,111,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (279,112,0,4999,'1');";
				// The bounds 256 to 499 recur here as a separate statement, covering 244 integers
				// with flag '0'. This row comes after three 279 rows with flag '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (279,833,256,499,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (999,307,3000,5999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (986,112,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (986,113,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (986,114,0,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (997,121,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (997,127,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (997,128,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (997,129,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (492,170,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (492,171,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (492,172,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (492,173,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (493,125,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (493,135,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (493,135,2000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (493,136,0,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (493,137,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (493,688,0,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (494,488,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (498,110,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (498,112,0,1999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (437,105,7000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (437,107,0,999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (496,128,3000,3999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (496,128,4000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (496,130,0,3999,'1');";
				// The pair 496 and 130 is written as three touching rows, 0 to 3999, 4000 to 4999
				// and 5000 to 9999, which together cover all 10000 integers. A count of rows for
				// this pair gives three, not one.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (496,130,4000,4999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (496,130,5000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (496,131,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (496,688,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (467,488,2000,2999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (433,108,6000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (457,105,8000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (457,106,0,2999,'1');";
				// The pair 458 and 117 is split into 4000 to 8999 and 9000 to 9999. The pair 458
				// and 118 is split into 0 to 6999 and 7000 to 7999. All four rows carry flag '1'.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (458,117,4000,8999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (458,117,9000,9999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (458,118,0,6999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (458,118,7000,7999,'1');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (661,488,1000,1999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (271,169,0,9999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (872,488,1000,4999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (478,488,0,999,'0');";
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (781,688,0,1999,'0');";
				// This is the last statement appended through text. Like every earlier one, it
				// starts with "\r\n" and ends at its semicolon. The span 1000 to 9999 covers 9000
				// integers.
				text = text +
					"\r\nInsert Into SERIES_TBL VALUES (972,109,1000,9999,'1');";
				// The final statement is joined straight into the returned value instead of being
				// assigned first. The closing "\r\n\r\n" makes the script end with a line break
				// and a blank line, so text appended after it begins on a fresh line. The last row
				// covers 1000 to 1999, which is 1000 integers.
				return text + "\r\nInsert Into SERIES_TBL VALUES (972,488,1000,1999,'0');\r\n\r\n";
			}
		}
	}
}  // namespace TelviNex
