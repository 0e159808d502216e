/*
 * Places one fixed room layout into a level: a hard-coded grid of tile kinds shaped like the
 * 18-by-24 rectangle handed to the base RoomPlacer. TryPlace first passes the grid to FindAnchor,
 * then asks the base class whether the room fits at the requested start point. Only when the base
 * accepts does it write the grid into the level with ApplyTiles, using the footprint's width and
 * height. A rejected placement writes nothing here and returns false.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Base;
using PlatformBase;

/// <summary>
/// Sealed and parameterless, so every instance starts with the same layout and the same rectangle;
/// changing the room means editing the tile array and the rectangle together.
/// </summary>
public sealed class ContainerLevel : RoomPlacer
{
	/// <summary>
	/// Layout data as 24 rows of 18 entries, one source line per row, so the flat array holds 432
	/// entries, matching the footprint's width of 18 and height of 24 that TryPlace hands to
	/// ApplyTiles with it. Adding or dropping a single cell shifts every later cell along the flat
	/// array. The grid holds two StartTile entries, one near the top-left and one near the
	/// bottom-right.
	/// </summary>
	private TileKind[] tiles = new TileKind[] {
		EmptyTile, UndefinedTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
		NoTile, TechnoTile, ElectricTile, ElectricTile, TechnoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
		NoTile, StartTile, NoTile, NoTile, DrillTileB, TechnoTile, ElectricTile, ElectricTile, ElectricTile, TechnoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile,
		NoTile, NoTile, PipeTileB, PipeTileB, DrillTileA, UpgradeTile, NoTile, NoTile, NoTile, DrillTileB, TechnoTile, ElectricTile, ElectricTile, ElectricTile, ElectricTile, TechnoTile, TechnoTile, UndefinedTile,
		NoTile, TechnoTile, DungeonTile, DungeonTile, DungeonTile, NoTile, PipeTileB, PipeTileB, PipeTileB, DrillTileA, UpgradeTile, NoTile, NoTile, NoTile, NoTile, DrillTileB, NoTile, UndefinedTile,
		EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, TechnoTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, NoTile, PipeTileB, PipeTileB, PipeTileB, PipeTileB, DrillTileA, NoTile, UndefinedTile,
		EmptyTile, UndefinedTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, TechnoTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, NoTile, UndefinedTile,
		EmptyTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile,
		EmptyTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile,
		EmptyTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, UndefinedTile,
		EmptyTile, UndefinedTile, EmptyTile, EmptyTile, DungeonTile, DungeonTile, DungeonTile, PipeTileA, NoTile, PipeTileA, DungeonTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, UndefinedTile,
		UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, DungeonTile, DungeonTile, DungeonTile, EmptyTile, UndefinedTile,
		UndefinedTile, UndefinedTile, DungeonTile, NoTile, UndefinedTile, UndefinedTile, NoTile, NoTile, LadderTileC, NoTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, UndefinedTile,
		UndefinedTile, NoTile, NoTile, NoTile, NoTile, NoTile, NoTile, PipeTileD, DungeonTile, PipeTileC, NoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, FloorTile, UndefinedTile,
		UndefinedTile, NoTile, TechnoTile, TechnoTile, TechnoTile, NoTile, TechnoTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile,
		UndefinedTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile,
		UndefinedTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile,
		UndefinedTile, NoTile, NoTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, TechnoTile, ElectricTile, ElectricTile, TechnoTile, NoTile,
		UndefinedTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, TechnoTile, ElectricTile, ElectricTile, ElectricTile, TechnoTile, DrillTileB, NoTile, NoTile, StartTile, NoTile,
		UndefinedTile, NoTile, TechnoTile, ElectricTile, ElectricTile, ElectricTile, ElectricTile, TechnoTile, DrillTileB, NoTile, NoTile, NoTile, NoTile, DrillTileA, PipeTileB, PipeTileB, NoTile, NoTile,
		UndefinedTile, NoTile, DrillTileB, NoTile, NoTile, NoTile, NoTile, UpgradeTile, DrillTileA, PipeTileB, PipeTileB, PipeTileB, NoTile, DungeonTile, DungeonTile, DungeonTile, TechnoTile, NoTile,
		UndefinedTile, NoTile, DrillTileA, PipeTileB, PipeTileB, PipeTileB, PipeTileB, NoTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, TechnoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile,
		UndefinedTile, UndefinedTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, DungeonTile, TechnoTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
		UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile};
	/// <summary>
	/// The rectangle gives an area 18 wide and 24 high at origin 0,0, the same shape as the tile
	/// array, so the two must be changed in step.
	/// </summary>
	public ContainerLevel() : base(new Rectangle(0, 0, 18, 24), false)
	{
	}
	public override bool TryPlace(Point i_levelStart)
	{
		// Array assignment copies the reference, not the elements, so FindAnchor and ApplyTiles
		// both work on this instance's own grid.
		TileKind[] contents = tiles;
		// Called on every attempt, before the base check and whether or not the placement then
		// succeeds.
		FindAnchor(contents);
		// The fit decision belongs to the base class; tiles are written only when it accepts
		// i_levelStart.
		if (base.TryPlace(i_levelStart))
		{
			// Writes the grid at the same start point that was accepted, with the footprint's size
			// giving the shape of the flat array.
			ApplyTiles(i_levelStart, footprint.Width, footprint.Height, contents);
			return true;
		}
		// Rejected placement: no tiles are applied and the caller sees false.
		return false;
	}
}
