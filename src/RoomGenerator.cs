/*
 * Places a 10x10 diagonal room. It uses a seeded Random to choose one of two tile layouts and
 * stamps that layout into the grid only if base placement accepts it. The seed depends only on the
 * game seed and the location, so the same spot always gets the same layout.
 */
using System;

using Microsoft.Xna.Framework;

internal sealed class RoomGenerator : RoomPlacer
{
	/// <summary>
	/// 100 entries for a 10x10 block. StartTile is at row 5, column 0, and the diagonal bands run
	/// down to the right.
	/// </summary>
	private TileKind[] layoutA = new TileKind[]{
								NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
								UndefinedTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
								UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
								EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
								NoTile, EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile,
								StartTile, NoTile, EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile, EmptyTile, EmptyTile,
								UndefinedTile, NoTile, NoTile, EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile, EmptyTile,
								UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile,
								UndefinedTile, UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile, UndefinedTile, UndefinedTile, NoTile, NoTile,
								EmptyTile, UndefinedTile, UndefinedTile, UndefinedTile, NoTile, NoTile, EmptyTile, UndefinedTile, UndefinedTile, NoTile};
	/// <summary>
	/// A mirror image of layoutA. StartTile is at row 5, column 9, and the bands run down to the
	/// left.
	/// </summary>
	private TileKind[] layoutB = new TileKind[]{
								EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile,
								EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile,
								EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile,
								EmptyTile, EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile,
								EmptyTile, EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, NoTile,
								EmptyTile, EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, NoTile, StartTile,
								EmptyTile, EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, NoTile, NoTile, UndefinedTile,
								EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile,
								NoTile, NoTile, UndefinedTile, UndefinedTile, EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile,
								NoTile, UndefinedTile, UndefinedTile, EmptyTile, NoTile, NoTile, UndefinedTile, UndefinedTile, UndefinedTile, EmptyTile};

	/// <summary>
	/// The 10x10 rectangle matches the 100 entries of each layout.
	/// </summary>
	public RoomGenerator()
		: base(new Rectangle(0, 0, 10, 10), true)
	{
	}

	public override bool TryPlace(Point location)
	{
		// The seed adds X and Y, so locations such as (3, 5) and (5, 3) get the same seed and the
		// same layout choice.
		Random random = new Random(GameTuning.ParseSeed() + location.X + location.Y);
		// Next(0, 2) returns 0 or 1, an even pick between the two layouts.
		TileKind[] tiles = random.Next(0, 2) == 0 ? layoutA : layoutB;
		// The anchor is found on the chosen layout before the base check, so the placement test
		// uses that layout.
		FindAnchor(tiles);
		if (base.TryPlace(location))
		{
			// Applies the layout with footprint's width and height at the given location. This
			// runs only after base.TryPlace has accepted the spot.
			ApplyTiles(location, footprint.Width, footprint.Height, tiles);
			return true;
		}
		return false;
	}
}
