using Xunit;

public class CATests
{
	[Fact]
	public void CellularAutomataRollsThenSmoothsAGridOfRowsByColumns()
	{
		// Without wEdge the first row and column start empty; a full rollout fills the rest.
		bool[,] island = CA.CellularAutomata(4, 6, false, 100, 0, true, 4, 2);
		Assert.Equal(4, island.GetLength(0));
		Assert.Equal(6, island.GetLength(1));
		Assert.False(island[0, 3]);
		Assert.False(island[2, 0]);
		Assert.True(island[3, 5]);

		// The square count sees outside cells as empty, so a corner with five of them turns off.
		bool[,] square = CA.CellularAutomata(5, 5, true, 100, 1, true, 4, 2);
		Assert.False(square[0, 0]);
		Assert.True(square[2, 2]);

		// The cross count skips outside cells, so the full grid stays full.
		bool[,] cross = CA.CellularAutomata(5, 5, true, 100, 1, false, 2, 1);
		Assert.True(cross[0, 0]);
	}

	[Fact]
	public void PlaceInWorldWritesIntoTheWorldAtAnOffsetAndClips()
	{
		bool[,] world = new bool[4, 5];
		bool[,] island = { { true, true, true }, { true, false, true } };

		bool[,] placed = CA.PlaceInWorld(world, island, 3, 2);

		Assert.Same(world, placed);
		Assert.True(world[2, 3] && world[2, 4] && world[3, 3]);
		Assert.False(world[3, 4]);
		Assert.False(world[1, 3] || world[2, 2]);
	}
}
