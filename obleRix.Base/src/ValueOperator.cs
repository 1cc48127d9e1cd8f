/*
 * Provides the comparison strings placed between a column and its value. The word operators are
 * padded with spaces, so "Name" + BeginWith + "x" renders as "Name BeginWith x". GetOprator
 * returns the matching constant for its input.
 */
using System.Collections.Generic;

namespace PortalBuilder.Base
{
	public class ValueOperator
	{

		public const string Equal = "=";
		public const string SmallThen = "<";
		public const string GreatThen = ">";
		public const string SmallEqual = "<=";
		public const string GreatEqual = ">=";
		public const string NotEqual = "!=";
		public const string BeginWith = " BeginWith ";
		public const string PartOf = " PartOf ";


		public static string[] ValueOperators()
		{
			List<string> values = new List<string>();
			values.Add(Equal);
			values.Add(SmallThen);
			values.Add(GreatThen);
			values.Add(ValueOperator.SmallEqual);
			values.Add(ValueOperator.GreatEqual);
			values.Add(ValueOperator.NotEqual);
			values.Add(ValueOperator.BeginWith);
			values.Add(ValueOperator.PartOf);

			return values.ToArray();
		}

		public static string GetOprator(string valueOperator)
		{
			// Any unknown input, including null, an unpadded "BeginWith" or "<>", falls back to
			// "=".
			string op = Equal;
			switch (valueOperator)
			{
				case Equal:
					op = Equal;
					break;
				case SmallThen:
					op = SmallThen;
					break;
				case GreatThen:
					op = GreatThen;
					break;
				case ValueOperator.SmallEqual:
					op = ValueOperator.SmallEqual;
					break;
				case ValueOperator.GreatEqual:
					op = ValueOperator.GreatEqual;
					break;
				case ValueOperator.NotEqual:
					op = ValueOperator.NotEqual;
					break;
				case ValueOperator.BeginWith:
					op = ValueOperator.BeginWith;
					break;
				case ValueOperator.PartOf:
					op = ValueOperator.PartOf;
					break;
			}
			return op;
		}
	}
}
