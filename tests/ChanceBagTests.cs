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
		Assert.InRange(b, 2800, 3200);
	}
}
