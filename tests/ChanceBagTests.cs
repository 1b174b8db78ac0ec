/*
 * Checks that ChanceBag draws follow the weights, that removing a pair drops its weight, and that
 * an empty bag gives null.
 */
using Xunit;

public class ChanceBagTests : GameTest
{
	[Fact]
	public void PicksFollowTheWeights()
	{
		var bag = new ChanceBag<string>("a", 1f, "b", 3f);
		int b = 0;
		for (int i = 0; i < 4000; i++)
			if (bag.Random() == "b")
				b++;
		// A weight of 3 out of 4 gives about 3000 "b" in 4000 draws, and ±200 allows for chance.
		Assert.InRange(b, 2800, 3200);
	}

	[Fact]
	public void RemoveDropsPairAndWeightAndEmptyBagGivesDefault()
	{
		var bag = new ChanceBag<string>("a", 1f, "b", 1f);
		ChanceBagPair<string> drawn = bag.RandomPair();
		bag.Remove(drawn);
		string other = drawn.Item == "a" ? "b" : "a";
		for (int i = 0; i < 200; i++)
			Assert.Equal(other, bag.Random());
		bag.Remove(bag.RandomPair());
		Assert.Null(bag.Random());
		Assert.Null(new ChanceBag<string>().Random());
	}
}
