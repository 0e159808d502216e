/*
 * Builds a set of appearance traits from a seed and turns them into colours. The static
 * constructor fills fixed colour tables, their name tables and per-trait option counts. An
 * instance wraps a caller-supplied nine-slot int array. Randomize fills every slot from one seeded
 * Random, and the colour getters then read slots 0, 1 and 5 to 8 back as gates or as indexes into
 * those tables, so the getters rely on slots holding values Randomize could have produced.
 */
using System;
using Microsoft.Xna.Framework;

public sealed class AppearanceGenerator
{
	public static int TierCount;
	public static Color[] PrimaryColors;
	/// <summary>
	/// Entries line up by index with PrimaryColors, so a colour added or moved there needs its name
	/// at the same index; SecondaryColorNames pairs with SecondaryColors the same way.
	/// </summary>
	public static string[] PrimaryColorNames;
	public static Color[] SecondaryColors;
	public static string[] SecondaryColorNames;
	public static Color[] AccentColors;
	/// <summary>
	/// Upper bounds per trait slot. The last three are the accent, secondary and primary table
	/// lengths (6, 14 and 11), read when this array is built. Randomize uses only the first five.
	/// </summary>
	public static int[] OptionCounts;
	public static string[] DisplayNames;

	/// <summary>
	/// Replaced by the constructor's array, which must have at least nine slots for Randomize and
	/// the getters.
	/// </summary>
	public int[] Traits = new int[9];

	static AppearanceGenerator()
	{
		AppearanceGenerator.TierCount = 10;
		AppearanceGenerator.PrimaryColors = new Color[11]
		{
			Color.White,
			Color.SlateGray,
			Color.CornflowerBlue,
			Color.Green,
			Color.HotPink,
			new Color(125, 50, 180),
			Color.Yellow,
			new Color(247, 148, 29),
			Color.SandyBrown,
			new Color(109, 58, 11),
			new Color(45, 40, 40)
		};
		AppearanceGenerator.PrimaryColorNames = new string[11]
		{
			lu.dsy(2071796704),
			lu.dsy(2071796508),
			lu.dsy(2071796489),
			lu.dsy(2071796482),
			lu.dsy(2071796542),
			lu.dsy(2071796527),
			lu.dsy(2071796570),
			lu.dsy(2071796566),
			lu.dsy(2071796549),
			lu.dsy(2071796593),
			lu.dsy(2071796586)
		};
		AppearanceGenerator.SecondaryColors = new Color[14]
		{
			Color.White,
			new Color(247, 148, 29),
			Color.CornflowerBlue,
			Color.SaddleBrown,
			Color.SlateGray,
			Color.HotPink,
			Color.DarkRed,
			Color.DarkGoldenrod,
			Color.OrangeRed,
			Color.BlanchedAlmond,
			Color.Green,
			Color.Yellow,
			Color.Khaki,
			new Color(45, 40, 40)
		};
		AppearanceGenerator.SecondaryColorNames = new string[14]
		{
			lu.dsy(2071796704),
			lu.dsy(2071796566),
			lu.dsy(2071796489),
			lu.dsy(2071796549),
			lu.dsy(2071796508),
			lu.dsy(2071796542),
			lu.dsy(2071796582),
			lu.dsy(2071796368),
			lu.dsy(2071796365),
			lu.dsy(2071796412),
			lu.dsy(2071796482),
			lu.dsy(2071796395),
			lu.dsy(2071796390),
			lu.dsy(2071796586)
		};
		AppearanceGenerator.AccentColors = new Color[6]
		{
			Color.White,
			Color.CadetBlue,
			Color.SaddleBrown,
			Color.SlateGray,
			new Color(120, 115, 70),
			new Color(45, 40, 40)
		};
		AppearanceGenerator.OptionCounts = new int[9] { 4, 4, 13, 9, 11, 30, AppearanceGenerator.AccentColors.Length, AppearanceGenerator.SecondaryColors.Length, AppearanceGenerator.PrimaryColors.Length };
		AppearanceGenerator.DisplayNames = new string[71]
		{
			lu.dsy(2071796434), lu.dsy(2071796419), lu.dsy(2071796469), lu.dsy(2071796452), lu.dsy(2071796246), lu.dsy(2071796228), lu.dsy(2071796276), lu.dsy(2071796261), lu.dsy(2071796309), lu.dsy(2071796291),
			lu.dsy(2071796350), lu.dsy(2071796332), lu.dsy(2071795097), lu.dsy(2071795093), lu.dsy(2071795073), lu.dsy(2071795121), lu.dsy(2071795118), lu.dsy(2071795164), lu.dsy(2071795145), lu.dsy(2071795141),
			lu.dsy(2071795185), lu.dsy(2071795180), lu.dsy(2071794968), lu.dsy(2071794962), lu.dsy(2071794944), lu.dsy(2071795002), lu.dsy(2071794998), lu.dsy(2071794981), lu.dsy(2071795025), lu.dsy(2071795018),
			lu.dsy(2071795012), lu.dsy(2071795063), lu.dsy(2071795042), lu.dsy(2071794833), lu.dsy(2071794817), lu.dsy(2071794877), lu.dsy(2071794861), lu.dsy(2071794905), lu.dsy(2071794901), lu.dsy(2071794881),
			lu.dsy(2071794940), lu.dsy(2071794920), lu.dsy(2071794917), lu.dsy(2071794705), lu.dsy(2071794700), lu.dsy(2071794747), lu.dsy(2071794742), lu.dsy(2071794726), lu.dsy(2071794770), lu.dsy(2071794764),
			lu.dsy(2071794811), lu.dsy(2071794792), lu.dsy(2071795609), lu.dsy(2071795602), lu.dsy(2071795599), lu.dsy(2071795643), lu.dsy(2071795626), lu.dsy(2071795675), lu.dsy(2071795659), lu.dsy(2071795708),
			lu.dsy(2071795688), lu.dsy(2071795480), lu.dsy(2071795465), lu.dsy(2071795463), lu.dsy(2071795506), lu.dsy(2071795491), lu.dsy(2071795539), lu.dsy(2071795533), lu.dsy(2071795578), lu.dsy(2071795561),
			lu.dsy(2071795554)
		};
	}

	/// <summary>
	/// Keeps the caller's array itself, so Randomize writes straight into it and the caller sees
	/// the new traits.
	/// </summary>
	public AppearanceGenerator(int[] traits)
	{
		Traits = traits;
	}

	public void Randomize(int seed, int tileIndex)
	{
		// A given seed yields the same draws in the same order, so adding, removing or reordering
		// a Next call below changes the traits that every seed produces.
		Random random = new Random(seed);
		Traits[0] = random.Next(0, OptionCounts[0]);
		Traits[1] = random.Next(0, OptionCounts[1]);
		Traits[2] = random.Next(0, OptionCounts[2]);
		Traits[3] = random.Next(0, OptionCounts[3]);
		Traits[4] = random.Next(0, OptionCounts[4]);
		if (tileIndex == 0)
		{
			// ToCodeIndex((SettingIndex)51) is 51 - 41 = 10, so this draws 0 to 9, which later
			// puts the body colour in the primary table.
			Traits[5] = random.Next(0, ToCodeIndex((SettingIndex)51));
		}
		else
		{
			// Rolls 0 to 4 out of the ten possible take the tile's own kind, so half the draws for
			// a non-zero tile index copy it.
			int roll = random.Next(0, 10);
			if (roll < 5)
			{
				Traits[5] = (int)GameTuning.TileKinds[tileIndex] - 41;
			}
			else
			{
				Traits[5] = random.Next(0, ToCodeIndex((SettingIndex)51));
			}
		}
		// Next(0, 4) gave 0 to 3. Remapping 1 to 2 leaves only 0, 2 or 3 in slots 0 and 1, with 2
		// twice as likely as the others.
		if (Traits[0] == 1)
		{
			Traits[0] = 2;
		}
		if (Traits[1] == 1)
		{
			Traits[1] = 2;
		}
		// A colour is drawn only when the slot is non-zero, matching GetSecondaryColor, which
		// ignores slot 7 when slot 1 is 0. Skipping the draw also shifts every later draw.
		if (Traits[1] != 0)
		{
			Traits[7] = random.Next(0, SecondaryColors.Length);
		}
		else
		{
			Traits[7] = 0;
		}
		if (Traits[0] != 0)
		{
			Traits[6] = random.Next(0, AccentColors.Length);
		}
		else
		{
			Traits[6] = 0;
		}
		// Slot 8 indexes the table GetBodyColor will read: above 15 means no colour (white), 0 to
		// 9 means primary, 10 to 15 means secondary. For example, a tile kind of 53 gives 12 and a
		// secondary index.
		if (Traits[5] > 15)
		{
			Traits[8] = 0;
		}
		else if (Traits[5] <= 9)
		{
			Traits[8] = random.Next(0, PrimaryColors.Length);
		}
		else
		{
			Traits[8] = random.Next(0, SecondaryColors.Length);
		}
	}

	public Color GetBodyColor()
	{
		if (Traits[5] <= 9)
		{
			return PrimaryColors[Traits[8]];
		}
		if (Traits[5] <= 15)
		{
			return SecondaryColors[Traits[8]];
		}
		return Color.White;
	}

	/// <summary>
	/// Index 0 gives the trait's own secondary colour, and any other index is left to
	/// SharedUtilities.GetPaletteColor. With slot 1 at 0, every index gives white.
	/// </summary>
	public Color GetSecondaryColor(int paletteIndex)
	{
		if (Traits[1] > 0)
		{
			if (paletteIndex == 0)
			{
				return SecondaryColors[Traits[7]];
			}
			return SharedUtilities.GetPaletteColor(paletteIndex);
		}
		return Color.White;
	}

	/// <summary>
	/// Same pattern as GetSecondaryColor, gated by slot 0 and reading the accent colour from slot
	/// 6.
	/// </summary>
	public Color GetAccentColor(int paletteIndex)
	{
		if (Traits[0] > 0)
		{
			if (paletteIndex == 0)
			{
				return AccentColors[Traits[6]];
			}
			return SharedUtilities.GetPaletteColor(paletteIndex);
		}
		return Color.White;
	}

	/// <summary>
	/// For example, (SettingIndex)51 gives 10 here and 0 from ToTierIndex.
	/// </summary>
	public static int ToCodeIndex(SettingIndex setting)
	{
		return (int)setting - 41;
	}

	public static int ToTierIndex(SettingIndex setting)
	{
		return (int)setting - 51;
	}
}
