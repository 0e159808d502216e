/*
 * Collision actor showing a hero icon whose texture is chosen from a static table indexed by
 * HeroBlock. One constructor loads the first name of the entry as both texture and mask, the other
 * takes ready textures and mask colours. Both store the selection and attach a texture updater
 * only when the entry has more than one name.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public sealed class HeroIcon : SimpleCollisionActor
{
	private HeroBlock m_characterSelect;
	public static string[][] spriteArray;

	#region Public methods

	public HeroIcon(ContentManager content, ClusterSet i_clusters, Collider i_collider, HeroBlock i_characterSelect, int i_layer) :
		base(content, spriteArray[(int)i_characterSelect][0], spriteArray[(int)i_characterSelect][0], i_clusters, i_collider)
	{
		// Casts the collider to Gardener; any other collider type throws InvalidCastException.
		InitHeroIcon(content, i_characterSelect, i_layer, (Gardener)i_collider);
	}

	/// <summary>
	/// Even with preloaded textures, i_characterSelect still indexes spriteArray in InitHeroIcon,
	/// so it must fall within the ten entries.
	/// </summary>
	public HeroIcon(ContentManager content, Texture2D spriteSheet, Texture2D mask, Color[] maskColours, ClusterSet i_clusters, Collider i_collider, HeroBlock i_characterSelect, int i_layer) :
		base(content, spriteSheet, mask, maskColours, i_clusters, i_collider)
	{
		InitHeroIcon(content, i_characterSelect, i_layer, (Gardener)i_collider);
	}

	#endregion

	/// <summary>
	/// Ten entries, one per HeroBlock index 0 to 9, each holding a single name.
	/// </summary>
	static HeroIcon()
	{
		spriteArray = new string[][] {
			new string[] {StringTable.GetLocalizedString(2071826713)},
			new string[] {StringTable.GetLocalizedString(2071826731)},
			new string[] {StringTable.GetLocalizedString(2071826813)},
			new string[] {StringTable.GetLocalizedString(2071826575)},
			new string[] {StringTable.GetLocalizedString(2071826641)},
			new string[] {StringTable.GetLocalizedString(2071826659)},
			new string[] {StringTable.GetLocalizedString(2071826485)},
			new string[] {StringTable.GetLocalizedString(2071826503)},
			new string[] {StringTable.GetLocalizedString(2071827337)},
			new string[] {StringTable.GetLocalizedString(2071827419)}
		};
	}

	private void InitHeroIcon(ContentManager content, HeroBlock i_characterSelect, int i_layer, Gardener i_gardener)
	{
		m_characterSelect = i_characterSelect;
		if (spriteArray[(int)m_characterSelect].Length > 1)
		{
			LinearTextureUpdater linearTextureUpdater = new LinearTextureUpdater(content, spriteArray[(int)m_characterSelect], i_layer, (uint)spriteArray[(int)m_characterSelect].Length);
			TextureUpdater = linearTextureUpdater;
		}
	}

	public HeroBlock GetCharacterSelect()
	{
		return m_characterSelect;
	}

	public void SetCharacterSelect(HeroBlock i_characterSelect)
	{
		m_characterSelect = i_characterSelect;
	}
}
