/*
 * Carves a zig-zag corridor into the tile grid. It lays a 6x5 start block, then takes a random
 * walk of 6x5 straight blocks going right and left, joined by 6x10 drop blocks, and ends with a
 * 6x6 block. TryPlace runs the same walk twice: first to measure the footprint, then, only if base
 * placement accepts it, to stamp tiles. Both passes seed a fresh Random the same way and make the
 * same calls in the same order, so the stamped corridor matches the measured one.
 */
using System;

using Microsoft.Xna.Framework;

public sealed partial class CorridorGenerator : RoomPlacer
{
	/// <summary>
	/// Row count of the drop blocks: two 5-row corridor levels stacked, matching the 60 entries
	/// (6x10) of each drop table.
	/// </summary>
	private int tallHeight = 10;
	/// <summary>
	/// 30 entries, matching the 6 wide by 5 tall size passed to ApplyTiles for the start block.
	/// </summary>
	private TileKind[] startTiles = new TileKind[]{
								NoTile, NoTile, NoTile, StartTile, NoTile, DungeonTile, 
								NoTile, NoTile, NoTile, NoTile, TechnoTile, DungeonTile, 
								DungeonTile, DungeonTile, DungeonTile, NoTile, NoTile, NoTile, 
								DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile,
								DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile};
	private TileKind[] straightTiles = new TileKind[]{
								DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, 
								DrillTileB, NoTile, DrillTileB, NoTile, DrillTileB, NoTile, 
								DrillTileA, NoTile, DrillTileA, NoTile, DrillTileA, NoTile, 
								DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, 
								DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile};
	/// <summary>
	/// 36 entries, for the 6x6 block applied after the walk ends.
	/// </summary>
	private TileKind[] endTiles = new TileKind[]{
								DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, 
								DungeonTile, DungeonTile, NoTile, LadderTileE, NoTile, DungeonTile, 
								DungeonTile, DungeonTile, NoTile, LadderTileB, NoTile, NoTile, 
								DungeonTile, DungeonTile, UpgradeTile, DungeonTile, UpgradeTile, NoTile, 
								EmptyTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile,
								EmptyTile, EmptyTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile};
	/// <summary>
	/// 60 entries for a 6x10 block. The cursor moves down 5 and back 6 after it, so the next
	/// left-going segment starts on the lower level.
	/// </summary>
	private TileKind[] dropLeftTiles = new TileKind[]{
								DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, EmptyTile, 
								NoTile, NoTile, NoTile, DungeonTile, DungeonTile, EmptyTile, 
								NoTile, FloorTile, NoTile, DungeonTile, DungeonTile, EmptyTile, 
								NoTile, NoTile, NoTile, DungeonTile, DungeonTile, EmptyTile, 
								TechnoTile, NoTile, NoTile, DungeonTile, DungeonTile, EmptyTile,
								NoTile, NoTile, DungeonTile, DungeonTile, DungeonTile, EmptyTile,
								NoTile, NoTile, DungeonTile, DungeonTile, UndefinedTile, EmptyTile,
								NoTile, DungeonTile, DungeonTile, UndefinedTile, EmptyTile, EmptyTile,
								DungeonTile, DungeonTile, DungeonTile, EmptyTile, EmptyTile, EmptyTile,
								DungeonTile, DungeonTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile};
	private TileKind[] dropRightTiles = new TileKind[]{
								EmptyTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, 
								EmptyTile, DungeonTile, DungeonTile, NoTile, NoTile, NoTile, 
								EmptyTile, DungeonTile, DungeonTile, NoTile, FloorTile, NoTile, 
								EmptyTile, DungeonTile, DungeonTile, NoTile, NoTile, NoTile, 
								EmptyTile, DungeonTile, DungeonTile, NoTile, NoTile, TechnoTile,
								EmptyTile, DungeonTile, DungeonTile, DungeonTile, NoTile, NoTile,
								EmptyTile, UndefinedTile, DungeonTile, DungeonTile, NoTile, NoTile,
								EmptyTile, EmptyTile, UndefinedTile, DungeonTile, DungeonTile, NoTile,
								EmptyTile, EmptyTile, UndefinedTile, DungeonTile, DungeonTile, DungeonTile,
								EmptyTile, EmptyTile, EmptyTile, UndefinedTile, DungeonTile, DungeonTile};

	public CorridorGenerator()
		: base(new Rectangle(0, 0, 6, 5), false)
	{
	}

	/// <summary>
	/// The measuring pass must run before base.TryPlace so that footprint is set for the check. If
	/// placement fails, no tiles are applied by this class.
	/// </summary>
	public override bool TryPlace(Point location)
	{
		FindStartAnchor(6, 5, startTiles);
		LayOut(location, true);
		if (base.TryPlace(location))
		{
			LayOut(location, false);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Always returns origin unchanged. In measuring mode its only output is the footprint field.
	/// </summary>
	private Point LayOut(Point origin, bool measureOnly)
	{
		int x = origin.X;
		int y = origin.Y;
		int minX = origin.X;
		int maxX = origin.X;
		int minY = origin.Y;
		int maxY = origin.Y;

		if (!measureOnly)
		{
			ApplyTiles(new Point(x, y), 6, 5, startTiles);
		}
		// The cursor is always the top-left of the next block, so it moves past each block once
		// that block is laid.
		x += 6;
		ExtendBounds(x, y, ref minX, ref maxX, ref minY, ref maxY);

		// Next(1, 3) yields 1 or 2 and Next(3, 6) yields 3, 4 or 5. Both results are cast straight
		// to CorridorStep, so which steps they mean depends on the enum's numeric values.
		CorridorStep step = CorridorStep.Right;
		CorridorStep next = CorridorStep.Right;
		// Seed example: origin (2, 3) adds 2*100 + 3 = 203 to the parsed seed. Both passes compute
		// the same seed.
		Random random = new Random(GameTuning.ParseSeed() + origin.X * 100 + origin.Y);
		// Budget 30 reaches 0 on the 30th iteration, which sets finishing. Only the DescendLeft
		// and Left cases check it, so the walk goes on through Right and DescendRight steps until
		// one of those cases ends it.
		int budget = 30;
		bool finishing = false;
		int runLength = 3;
		// A single counter is shared by right and left runs. When it reaches zero the walk is
		// forced to drop, and the counter resets to runLength (3).
		int remaining = runLength;
		bool descendedLeft = false;

		for (; step != CorridorStep.End; step = next)
		{
			if (--budget < 1)
			{
				finishing = true;
			}
			switch (step)
			{
				case CorridorStep.Right:
					if (!measureOnly)
					{
						ApplyTiles(new Point(x, y), 6, 5, straightTiles);
					}
					x += 6;
					if (--remaining < 1)
					{
						next = CorridorStep.DescendLeft;
						remaining = runLength;
					}
					else
					{
						// This case only chooses the next step. The drop that follows is applied
						// at the cursor x that was just advanced.
						next = (CorridorStep)random.Next(1, 3);
					}
					break;
				case CorridorStep.DescendLeft:
					if (!measureOnly)
					{
						ApplyTiles(new Point(x, y), 6, tallHeight, dropLeftTiles);
					}
					else
					{
						// Only the measuring pass records this flag, and only that pass reads it
						// at the end.
						descendedLeft = true;
					}
					x -= 6;
					y += 5;
					// While finishing, the walk ends right after a left drop instead of turning.
					next = finishing ? CorridorStep.End : (CorridorStep)random.Next(3, 6);
					break;
				case CorridorStep.Left:
					if (!measureOnly)
					{
						ApplyTiles(new Point(x, y), 6, 5, straightTiles);
					}
					x -= 6;
					if (--remaining < 1)
					{
						next = finishing ? CorridorStep.End : CorridorStep.DescendRight;
						remaining = runLength;
					}
					else
					{
						next = finishing ? CorridorStep.End : (CorridorStep)random.Next(3, 6);
					}
					break;
				case CorridorStep.DescendRight:
					if (!measureOnly)
					{
						ApplyTiles(new Point(x, y), 6, tallHeight, dropRightTiles);
					}
					x += 6;
					y += 5;
					// A right drop has no finishing check, so the walk always continues after it.
					next = (CorridorStep)random.Next(1, 3);
					break;
			}
			// Only cursor positions are recorded. Each block's far edge is covered because the
			// cursor has already moved past it.
			ExtendBounds(x, y, ref minX, ref maxX, ref minY, ref maxY);
		}

		if (!measureOnly)
		{
			ApplyTiles(new Point(x, y), 6, 6, endTiles);
		}
		x += 6;
		// The end block is 6x6, so the cursor moves by 6 in both axes to take in its far corner.
		y += 6;
		ExtendBounds(x, y, ref minX, ref maxX, ref minY, ref maxY);

		if (measureOnly)
		{
			// Widens the footprint by one block width when any left drop happened.
			maxX += descendedLeft ? 6 : 0;
			// The footprint is relative to origin. For example, minX 4, maxX 40 and origin.X 10
			// give X = -6 and width 36.
			footprint = new Rectangle(minX - origin.X, minY - origin.Y, maxX - minX, maxY - minY);
		}
		return origin;
	}

	/// <summary>
	/// Grows the running min/max box to include the point (x, y). Each bound is checked on its own.
	/// </summary>
	private static void ExtendBounds(int x, int y, ref int minX, ref int maxX, ref int minY, ref int maxY)
	{
		if (x < minX)
		{
			minX = x;
		}
		if (x > maxX)
		{
			maxX = x;
		}
		if (y < minY)
		{
			minY = y;
		}
		if (y > maxY)
		{
			maxY = y;
		}
	}
}
