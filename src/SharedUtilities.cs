/*
 * Static helpers used across gameplay and menus. They cover deterministic name generation from
 * appearance traits, polar placement of an item inside a grid cell, a temporary texture-and-tint
 * swap for drawing animations, a guarded stat decrement and per-gem pulse scales.
 * ComputeItemOffset relies on ClampToGrid to keep its result inside the cell, and every gem
 * wrapper routes through ComputePulseScale. Apart from the public PulseCycle, no method keeps
 * state.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

public static class SharedUtilities
{
	public static int PulseCycle = 5;

	public static string GenerateRandomName(AppearanceGenerator generator)
	{
		// The seed weights five traits by powers of ten, so equal traits always give the same
		// name. For example, traits 2, 3, 4, 5 and 8 equal to 1, 2, 3, 4 and 5 give
		// 1+20+300+4000+50000 = 54321.
		int seed = generator.Traits[2]
			+ generator.Traits[3] * 10
			+ generator.Traits[4] * 100
			+ generator.Traits[5] * 1000
			+ generator.Traits[8] * 10000;
		// Three generators seeded with seed, 5×seed and 25×seed each pick from their own list, and
		// the separator string goes only between the first and second parts.
		Random first = new Random(seed);
		Random second = new Random(seed * 5);
		Random third = new Random(seed * 25);
		string firstPart = GameTuning.DialogLines[first.Next(0, GameTuning.DialogLines.Length)];
		string secondPart = GameTuning.TooltipLines[second.Next(0, GameTuning.TooltipLines.Length)];
		string thirdPart = GameTuning.CreditLines[third.Next(0, GameTuning.CreditLines.Length)];
		return firstPart + StringTable.Get(2071793479) + secondPart + thirdPart;
	}

	public static Color GetPaletteColor(int index)
	{
		return GameTuning.PaletteBright[index];
	}

	public static void ComputeItemOffset(ref ItemData item, int column, int row, Vector2 origin, out Vector2 result)
	{
		result = new Vector2(origin.X, origin.Y);
		// ratio places the item's maximum value within the tile value range. For example, a
		// maximum one step above MinTileValue in a range of 8 gives 2/8 = 0.25, so angle is a
		// quarter turn and radius is a quarter of the diagonal.
		float ratio = (float)(item.GetMaxValue() - DungeonLevelManager.MinTileValue + 1) / (float)DungeonLevelManager.TileValueRange;
		double angle = 2 * Math.PI * ratio;
		// For zone kinds whose numeric value is 1 or less, the direction snaps to +X below half
		// the range and to +Y otherwise.
		if ((int)DungeonLevelManager.ZoneKinds[(int)item.GetMinValue()] <= 1)
		{
			if (ratio < 0.5f)
			{
				angle = 0d;
			}
			else
			{
				angle = Math.PI / 2;
			}
		}
		double radius = GridLayout.DiagonalLength * ratio;
		result = origin + new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
		ClampToGrid(column, row, ref result);
		// If clamping pulled the point back to within one unit of the origin, the opposite
		// direction is tried once, and its clamped result is kept even if it is also close.
		if ((result - origin).Length() < 1f)
		{
			angle += Math.PI;
			result = origin + new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
			ClampToGrid(column, row, ref result);
		}
	}

	public static void ClampToGrid(int column, int row, ref Vector2 position)
	{
		// column and row are scaled to pixels by TileSize before GridLayout maps them to a cell. X
		// and Y are then clamped separately to that cell's padded rectangle.
		Point cell = GridLayout.ToGridCell(new Point(column * DungeonLevelManager.TileSize, row * DungeonLevelManager.TileSize));
		Point corner = GridLayout.GetCellOrigin(cell);
		if (position.X < corner.X)
		{
			position.X = corner.X;
		}
		else if (position.X > corner.X + GridLayout.PaddedWidth)
		{
			position.X = corner.X + GridLayout.PaddedWidth;
		}
		if (position.Y < corner.Y)
		{
			position.Y = corner.Y;
		}
		else if (position.Y > corner.Y + GridLayout.PaddedHeight)
		{
			position.Y = corner.Y + GridLayout.PaddedHeight;
		}
	}

	public static void DrawWithTemporaryAnimation(Drawable drawable, TexturedUpdatable animation, DrawWindowHandler draw,
		SpriteBatch theBatch, DisplayWindow window)
	{
		// The drawable's own texture and tint are restored after the draw, so later draws see the
		// originals.
		Texture2D oldTexture = drawable.PictureTex;
		Color oldTint = drawable.TintColor;
		drawable.PictureTex = animation.GetTexture();
		drawable.TintColor = animation.GetTint();
		draw(theBatch, window);
		drawable.PictureTex = oldTexture;
		drawable.TintColor = oldTint;
	}

	public static void DecrementIfNotDefault(IPlayerStats stats)
	{
		int level = stats.GetValue();
		// A value equal to GameTuning.RandomSeed is left alone, and any other value drops by one
		// with no lower bound.
		if (level != GameTuning.RandomSeed)
		{
			stats.SetValue(level - 1);
		}
	}

	public static float ComputePulseScale(GemType gem, BytePair pair, bool grow)
	{
		// FirstByte % PulseCycle picks which gem pulses, and FirstByte / PulseCycle + 1 sets the
		// step. For example, with PulseCycle 5, FirstByte 5, SecondByte 50 and PulseStrength 100,
		// the remainder 0 matches the gem of numeric value 0 and the step is 2. The divisor is
		// then 1000 / 10 = 100, so a growing gem scales to 1 + 2 × 0.5 = 2 and a shrinking one to
		// 0.
		if (pair.FirstByte % PulseCycle == (int)gem)
		{
			float step = pair.FirstByte / PulseCycle + 1;
			step = grow ? step : -step;
			return 1f + step * (pair.SecondByte / (1000f / (GameTuning.PulseStrength / 10f)));
		}
		return 1f;
	}

	/// <summary>
	/// Garnet and Peridot shrink, while Amethyst, Onyx and Turquoise grow.
	/// </summary>
	public static float GetGarnetScale(BytePair pair)
	{
		return ComputePulseScale(GemType.Garnet, pair, false);
	}

	public static float GetAmethystScale(BytePair pair)
	{
		return ComputePulseScale(GemType.Amethyst, pair, true);
	}

	public static float GetOnyxScale(BytePair pair)
	{
		return ComputePulseScale(GemType.Onyx, pair, true);
	}

	public static float GetTurquoiseScale(BytePair pair)
	{
		return ComputePulseScale(GemType.Turquoise, pair, true);
	}

	public static float GetPeridotScale(BytePair pair)
	{
		return ComputePulseScale(GemType.Peridot, pair, false);
	}

	public static float ToUnitScale(float value)
	{
		return value / 30f;
	}
}
