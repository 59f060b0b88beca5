using UnityEngine;
using System;

/// <summary>
/// Generates boolean island grids by cellular automaton smoothing and places them in larger grids.
/// </summary>
public class CA : MonoBehaviour {

	/**
	 * want a matrix in left to right and top to bottom
	 * altogether
	 * from top to bottom
	 * for each row, from left to right: populate with true or false*/
	public static bool[,] CellularAutomata(int height, int width, bool wEdge, int rollout, int steps, bool squareCount, int keepLimit, int turnoverLimit) {
		// Indexed [row, column], so height is dimension 0 and width dimension 1.
		bool[,] island = new bool[height, width];

		//Cells on or off, depending on the rollout chance
		for (int i = 0; i < height; i++) {
			for (int j = 0; j < width; j++) {
				int randVal = UnityEngine.Random.Range(1,101);
				if (wEdge) 
				{
					if (randVal <= rollout) 
					{
						island[i,j] = true;
					} 
					else 
					{
						island[i,j] = false;
					}
				}
				else 
				{
					// Without wEdge only the first row and column start empty; the last row and
					// column are rolled like the rest.
					if (i == 0 || j == 0) 
					{
						island[i,j] = false;
					}
					else if (randVal <= rollout) 
					{
						island[i,j] = true;
					} 
					else 
					{
						island[i,j] = false;
					}
				}
			}
		}
				
		//Applying each step
		for (int i = 0; i < steps; i++) 
		{
			// Updates in place, so cells later in a step see changes already made earlier in that
			// same step.
			for (int j = 0; j < height; j++) 
			{
				for (int k = 0; k < width; k++) 
				{
					//nested loops needed to guarantee all are visited
					if (squareCount) 
					{ 

						// Counts are of empty or outside neighbours: more than keepLimit empties a
						// cell, fewer than turnoverLimit fills it, otherwise it stays.
						if (SquareNeighbourhoodCount(k, j, island) > keepLimit) {
							island[j, k] = false;
						} else if (SquareNeighbourhoodCount(k, j, island) < turnoverLimit) {
							island[j, k] = true;
						}

					} 
					else 
					{ 

						if (CrossNeighbourhoodCount(k, j, island) > keepLimit) {
							island[j, k] = false;
						} else if (CrossNeighbourhoodCount(k, j, island) < turnoverLimit) {
							island[j, k] = true;
						}

					}
				}
			}
		}

		return island;
	}

	/// <summary>
	/// Tests a coordinate as x for column and y for row.
	/// </summary>
	static bool cellExists(int x, int y, int height, int width) {
		if (x >= 0 && y >= 0 && x < width && y < height) {
			return true;
		}
		return false;
	}
	/**
	 * Only trees in the cardinals and ordinals
	 * Smoother than Cross Neighbourhood Count
	 */
	static int SquareNeighbourhoodCount(int x, int y, bool[,] island) {
		int oceancount = 0;
		for (int i = -1; i <= 1; i++) {
			for (int j = -1; j <= 1; j++) {
				if (i != 0 || j != 0) {
					// Neighbours outside the grid count as empty, so cells on the border lean
					// toward turning off.
					if (cellExists(x + j, y + i, island.GetLength(0), island.GetLength(1))) {
						if (!island[i + y, j + x]) {
							oceancount++;
						}
					} else {
						oceancount++;
					}
				}
			}
		}
		return oceancount;
	}
	/**
	 * Only trees in the cardinals
	 * Not as smooth/interesting as Square Neighbourhood Count
	 */
	static int CrossNeighbourhoodCount(int x, int y, bool[,] island) {
		// Unlike the square count, cells outside the grid are not counted, so border cells have
		// fewer empties.
		int oceancount = 0;
		if (cellExists(x, y - 1, island.GetLength(0), island.GetLength(1))) {
			if (!island[y - 1, x]) {
				oceancount++;
			}
		}
			
		if (cellExists(x, y + 1, island.GetLength(0), island.GetLength(1))) {
			if (!island[y + 1, x]) {
				oceancount++;
			}
		} 
			
		if (cellExists(x - 1, y, island.GetLength(0), island.GetLength(1))) {
			if (!island[y, x - 1]) {
				oceancount++;
			}
		} 
			
		if (cellExists(x + 1, y, island.GetLength(0), island.GetLength(1))) {
			if (!island[y, x + 1]) {
				oceancount++;
			}
		}
		return oceancount;
	}

    /// <summary>
    /// Writes into and returns the passed emptyWorld array itself, clipping island cells that fall
    /// outside it.
    /// </summary>
    public static bool [,] PlaceInWorld(bool[,] emptyWorld, bool[,] island, int startX, int startY) 
	{
		for (int y = 0; y < island.GetLength(0); y++) 
		{
			for (int x = 0; x < island.GetLength(1); x++) 
			{
				// Passes dimension 0 as height and dimension 1 as width, matching the [row,
				// column] layout.
				if (cellExists(startX+x, startY+y, emptyWorld.GetLength(0), emptyWorld.GetLength(1))) 
				{
					emptyWorld[startY+y,startX+x] = island[y,x];
				}
			}
		}

		return emptyWorld;
	}
}
