/*
 * Contact trigger for a spawner tile. Its one menu action rewrites the tile's saved state, runs
 * its emitter, marks it active, plays a sound and, for some kinds, raises the hero's death count.
 */
using Microsoft.Xna.Framework;
using PlatformBase;

public sealed class TileContactTrigger : HeroContactTrigger
{
	/// <summary>
	/// The run item activates the spawner this trigger belongs to, for the hero who runs it.
	/// </summary>
	public TileContactTrigger(SpawnerActor tile, Gardener hero)
		: base(new IContactABRunItem[] { new DescriptionMenuItem(ServiceLocator.GetDynamicMenuManager(), "", null,
			new MenuAction((playerIndex, target, heroBase) => ActivateTile(tile, (Gardener)heroBase)), null) },
			typeof(SpawnerActor), tile, hero)
	{
	}

	private static void ActivateTile(SpawnerActor tile, Gardener hero)
	{
		// The sheet row is 13 plus the tile's kind, so kind 2 gives 15; the byte cast wraps
		// anything above 255.
		GameDataStorage.BinaryState.tiles[tile.GetTilePosition().X][tile.GetTilePosition().Y].SetSheetRow((byte)(13 + (int)tile.GetKind()));
		Point result = DungeonLevelManager.ToWorldPosition(tile.GetTilePosition());
		// Moves the point to the tile's horizontal centre and a third of the way down; with a
		// TileSize of 48 this adds 24 and 16.
		result.X = result.X + DungeonLevelManager.TileSize / 2;
		result.Y = result.Y + DungeonLevelManager.TileSize / 3;
		int frame = 0;
		tile.GetEmitter().RenderAll(hero.GetCurrentScene().GetAiController(), new Vector2((float)result.X, (float)result.Y), frame);
		tile.SetActive(true);
		MusicPlayer.Audio.PlaySoundEffect(70);
		if ((int)tile.GetKind() >= 2 && (int)tile.GetKind() <= 4)
		{
			hero.SetDeathCount(hero.GetDeathCount() + 1);
		}
	}
}
