/*
 * Checks that Foreach visits array items in their order.
 */
using System.Collections.Generic;
using SLinq;
using Xunit;

public class SLinqTests
{
	[Fact]
	public void ForeachRunsTheActionOnEachItemInOrder()
	{
		var seen = new List<int>();
		new[] { 3, 1, 2 }.Foreach(seen.Add);
		Assert.Equal(new[] { 3, 1, 2 }, seen);
	}
}
