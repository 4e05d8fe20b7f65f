using System;
using System.Collections.Generic;
using Xunit;

namespace BraveRex.Core.Tests
{
    public class NumericTests
    {
        [Fact]
        public void ClampAndIsBetweenTakeBoundsInEitherOrder()
        {
            Assert.Equal(3.0, 7.0.Clamp(3.0, 1.0));
            Assert.Equal(1.0, (-2.0).Clamp(3.0, 1.0));
            Assert.Equal(5, 9.Clamp(5, 0));
            Assert.Equal(2, 2.Clamp(0, 5));
            Assert.True(2.0.IsBetween(3.0, 1.0));
            Assert.True(3.IsBetween(3, 3));
            Assert.False(3.5.IsBetween(1.0, 3.0));
            Assert.True(double.IsNaN(double.NaN.AtLeast(1.0)));
            Assert.Equal(4.0, 1.0.AtLeast(4.0).AtMost(6.0));
        }

        [Fact]
        public void RoundUpAndDownGoToTheNextMultipleOnBothSidesOfZero()
        {
            Assert.Equal(10, 7.RoundUp(5));
            Assert.Equal(-5, (-7).RoundUp(5));
            Assert.Equal(-10, (-7).RoundDown(5));
            Assert.Equal(-2.0, (-2.5).RoundUp());
            Assert.Equal(-3.0, (-2.5).RoundDown());
            Assert.Equal(7.5m, 7.25m.RoundUp(0.5m));
            Assert.Equal(15, 15.RoundUp(5));
            Assert.Throws<DivideByZeroException>(() => 7.RoundUp(0));
            Assert.True(double.IsNaN(2.3.RoundUp(0.0)));
        }

        [Fact]
        public void IsCloseToCountsEqualInfinitiesButNeverNaN()
        {
            Assert.True(double.PositiveInfinity.IsCloseTo(double.PositiveInfinity));
            Assert.False(double.NaN.IsCloseTo(double.NaN));
            Assert.True(1.0.IsCloseTo(1.0 + 1e-15));
        }

        [Fact]
        public void FindNextAndPreviousSearchFromTheGivenNode()
        {
            var list = new LinkedList<string>(new[] { "a", null, "b", "a", null });
            LinkedListNode<string> first = list.First;

            Assert.Same(list.First.Next.Next.Next, list.FindNext(first, "a"));
            Assert.Same(first, list.FindNext(null, "a"));
            Assert.Same(list.Last, list.FindNext(first.Next, null));
            Assert.Null(list.FindNext(list.Last, "b"));
            Assert.Same(first.Next, list.FindPrevious(list.Last, null));
            Assert.Same(list.Last.Previous, list.FindPrevious(null, "a"));
            Assert.Throws<ArgumentException>(() => list.FindNext(new LinkedList<string>(new[] { "a" }).First, "a"));
        }
    }
}
