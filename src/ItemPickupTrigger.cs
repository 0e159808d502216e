/*
 * A hazard collider of item kind that checks the tile under a collidable's centre before letting
 * the base class remove it. On a walkable tile it hands the collidable to its owner's tracker and
 * plays sound effect 72. It also resets GardenLevel.state to its default unless that tile's frame
 * count is 10.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public sealed class ItemPickupTrigger : HazardCollider
{
    public ItemPickupTrigger(ContentManager cm, ObjectManager cam) : base(cm, ActorKind.Item, cam, default(ActorSettings))
    {
    }

    public ItemPickupTrigger(ContentManager cm, Texture2D texture, Texture2D tex, Color[] color, ObjectManager cam) : base(cm, ActorKind.Item, texture, tex, color, cam, default(ActorSettings))
    {
    }

    public override void RemoveFromOwner(Collidable collidable)
    {
        // The collidable must be a Movable and the owner must be a PhysicsObjectTracker, or these
        // casts throw InvalidCastException.
        Point worldPosition = ((Movable)collidable).WorldPosition;
        // Adding half a tile tests the tile under the centre point; for example, with TileSize 32,
        // position (64, 100) is looked up at (80, 116).
        Point cellIndex = DungeonLevelManager.ToTileCoordinate(new Point(worldPosition.X + DungeonLevelManager.TileSize / 2, worldPosition.Y + DungeonLevelManager.TileSize / 2));
        if (DungeonLevelManager.IsWalkableTile(cellIndex))
        {
            ((PhysicsObjectTracker)this.GetOwner()).Track(collidable);
            MusicPlayer.Audio.PlaySoundEffect(72);
            int tile = DungeonLevelManager.GetTileGrid()[cellIndex.X][cellIndex.Y].GetFrameCount();
            bool flag = tile != 10;
            if (flag)
            {
                GardenLevel.state = default(ContentType);
            }
        }
        // Base removal runs in every case, whether or not the tile was walkable.
        base.RemoveFromOwner(collidable);
    }
}
