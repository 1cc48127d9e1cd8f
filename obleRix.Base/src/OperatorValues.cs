/*
 * Provides the connector strings placed between criteria items. Each one is padded with spaces so
 * it can be concatenated directly, and names containing BRACKET close a group while BRACKED opens
 * one. DBCriteria.GetCriteriaString relies on these values to track open and closed brackets.
 */
using System.Collections.Generic;

namespace PortalBuilder.Base
{
	public class OperatorValues
	{
		public const string AND = " AND ";
		public const string OR = " OR ";
		public const string LEFT_BRACKET = " ( ";
		public const string BRACKET_AND_BRACKED = " ) AND ( ";
		public const string BRACKET_AND = " ) AND ";
		public const string AND_BRACKED = " AND ( ";
		public const string BRACKET_OR_BRACKED = " ) OR ( ";
		public const string BRACKET_OR = " ) OR ";
		public const string OR_BRACKED = " OR ( ";

		/// <summary>
		/// A new array is built on each call, so callers may change it freely.
		/// </summary>
		public static string[] Values
		{
			get
			{
				List<string> values = new List<string>();
				values.Add(OperatorValues.AND);
				values.Add(OperatorValues.OR);
				values.Add(OperatorValues.LEFT_BRACKET);
				values.Add(OperatorValues.BRACKET_AND_BRACKED);
				values.Add(OperatorValues.BRACKET_AND);
				values.Add(OperatorValues.AND_BRACKED);
				values.Add(OperatorValues.BRACKET_OR_BRACKED);
				values.Add(OperatorValues.BRACKET_OR);
				values.Add(OperatorValues.OR_BRACKED);
				return values.ToArray();
			}
		}

		public static bool IsOperatorValue(string opValue)
		{
			bool ret = false;
			// Matching is exact, so an unpadded "AND" gives false; a null string matches no case
			// and also gives false.
			switch (opValue)
			{
				case OperatorValues.AND:
				case OperatorValues.OR:
				case OperatorValues.LEFT_BRACKET:
				case OperatorValues.BRACKET_AND_BRACKED:
				case OperatorValues.BRACKET_AND:
				case OperatorValues.AND_BRACKED:
				case OperatorValues.BRACKET_OR_BRACKED:
				case OperatorValues.BRACKET_OR:
				case OperatorValues.OR_BRACKED:
					ret = true;
					break;

			}
			return ret;
		}

	}
}
