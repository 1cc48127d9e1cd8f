/*
 * Checks how DBCriteria joins its items into a criteria string, with a focus on brackets. An item
 * whose operator opens a bracket leaves it open until a later item closes it or the string ends.
 */
using System;
using PortalBuilder.Base;
using Xunit;

namespace PortalBuilder.Tests.Base
{
    public class CriteriaTests
    {
        /// <summary>
        /// Builds an item comparing column to value with Equal. The op is the joining operator that
        /// appears before the item in the string, as AND before B=2 shows.
        /// </summary>
        static DBCriteriaItem Item(string op, string column, string value)
        {
            DBCriteriaItem item = new DBCriteriaItem(column);
            item.Operator = op;
            item.ValueOperator = ValueOperator.Equal;
            item.Value = value;
            return item;
        }

        [Fact]
        public void OpenBracketIsClosedAtTheEnd()
        {
            DBCriteria criteria = new DBCriteria();
            criteria.DBCriteriaItemsCollection.Add(Item(OperatorValues.LEFT_BRACKET, "A", "1"));
            criteria.DBCriteriaItemsCollection.Add(Item(OperatorValues.AND, "B", "2"));
            Assert.Equal(" ( A=1  AND B=2  ) ", criteria.GetCriteriaString());
        }

        [Fact]
        public void BracketClosedByAnItemIsNotClosedAgain()
        {
            DBCriteria criteria = new DBCriteria();
            criteria.DBCriteriaItemsCollection.Add(Item(OperatorValues.LEFT_BRACKET, "A", "1"));
            criteria.DBCriteriaItemsCollection.Add(Item(OperatorValues.OR, "B", "2"));
            criteria.DBCriteriaItemsCollection.Add(Item(OperatorValues.BRACKET_AND, "C", "3"));
            // BRACKET_AND both closes the bracket opened at A and joins C with AND, so no second
            // closing bracket is added at the end.
            Assert.Equal(" ( A=1  OR B=2  ) AND C=3 ", criteria.GetCriteriaString());
        }
    }
}
