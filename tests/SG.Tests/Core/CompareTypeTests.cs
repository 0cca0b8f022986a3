/*
 * Checks CompareType.Compare(a, b) for each relation member, reading it as "a relation b" on small
 * integer pairs.
 */
using Assets.Src.Core.Framework.Domain;
using Xunit;

namespace SG.Tests.Core
{
    public class CompareTypeTests
    {
        [Fact]
        public void EachCompareTypeComparesInItsOwnDirection()
        {
            Assert.True(CompareType.LT.Compare(1, 2));
            // Equal operands separate the strict LT from the inclusive LE checked two lines below.
            Assert.False(CompareType.LT.Compare(2, 2));
            Assert.True(CompareType.GR.Compare(3, 2));
            Assert.True(CompareType.LE.Compare(2, 2));
            Assert.False(CompareType.GE.Compare(1, 2));
            Assert.True(CompareType.NE.Compare(1, 2));
            Assert.False(CompareType.EQ.Compare(1, 2));
        }
    }
}
