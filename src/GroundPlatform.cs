/*
 * Builds ground platforms from three colour groups of four frame names each, plus one default name
 * per group, all set by the static constructor. indexX picks the group. The first constructor
 * passes that group's first frame name and its default name to the base, while the second takes
 * ready textures and colours. Both then call InitializeRest, which attaches a LinearTextureUpdater
 * over the group's frames, starting at indexY, only when play is true.
 */
using PlatformBase;

public sealed class GroundPlatform : Platform
{
	public static string[][] TextureNameGroups;
	public static string[] defaultTextureNames;

	/// <summary>
	/// indexX must be 0 to 2, because any other value throws IndexOutOfRangeException inside the
	/// base call, before the body runs.
	/// </summary>
	public GroundPlatform(Microsoft.Xna.Framework.Content.ContentManager contentManager, ClusterSet clusterSet, Collider collider, int indexX, int indexY, bool play)
		: base(contentManager, GetTextureNameGroups()[indexX][0], GetDefaultTextureNames()[indexX], clusterSet, collider)
	{
		InitializeRest(contentManager, indexX, indexY, play);
	}

	public GroundPlatform(Microsoft.Xna.Framework.Content.ContentManager contentManager, Microsoft.Xna.Framework.Graphics.Texture2D texture, Microsoft.Xna.Framework.Graphics.Texture2D highlight, Microsoft.Xna.Framework.Color[] colors, ClusterSet clusterSet, Collider collider, Microsoft.Xna.Framework.Vector2 velocity, int indexX, int indexY, bool play)
		: base(contentManager, texture, highlight, colors, clusterSet, collider)
	{
		InitializeRest(contentManager, indexX, indexY, play);
	}

	static GroundPlatform()
	{
		var strings = new string[3][];
		strings[0] = new string[] { "Textures/Level/Platforms/theme0_back_blue1", "Textures/Level/Platforms/theme0_back_blue2", "Textures/Level/Platforms/theme0_back_blue3", "Textures/Level/Platforms/theme0_back_blue4" };
		strings[1] = new string[] { "Textures/Level/Platforms/theme0_back_green1", "Textures/Level/Platforms/theme0_back_green2", "Textures/Level/Platforms/theme0_back_green3", "Textures/Level/Platforms/theme0_back_green4" };
		strings[2] = new string[] { "Textures/Level/Platforms/theme0_back_red1", "Textures/Level/Platforms/theme0_back_red2", "Textures/Level/Platforms/theme0_back_red3", "Textures/Level/Platforms/theme0_back_red4" };
		TextureNameGroups = strings;
		defaultTextureNames = new string[] { "Textures/Level/Platforms/theme0_back1", "Textures/Level/Platforms/theme0_back2", "Textures/Level/Platforms/theme0_back3" };
	}

	private void InitializeRest(Microsoft.Xna.Framework.Content.ContentManager contentManager, int indexX, int indexY, bool play)
	{
		if (play)
		{
			// The group's length, 4 for every group set here, is passed as the frame count along
			// with the starting index indexY.
			LinearTextureUpdater updater = new LinearTextureUpdater(contentManager, TextureNameGroups[indexX], indexY, (uint)TextureNameGroups[indexX].Length);
			base.TextureUpdater = updater;
		}
	}

	public static string[][] GetTextureNameGroups()
	{
		return TextureNameGroups;
	}

	public static string[] GetDefaultTextureNames()
	{
		return defaultTextureNames;
	}
}
