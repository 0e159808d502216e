/*
 * A moving platform that, when removed from its owner, may record a placement on the tile it stood
 * over. RemoveFromOwner maps the collidable's centre to a tile and steps one tile against the
 * current velocity. It then checks the tile's frame count against the stored block type before
 * always finishing with the base removal.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public sealed class ShiftingPlatform : HazardCollider
{
    private BlockType tileType;

    public ShiftingPlatform(ContentManager cm, ObjectManager obj) : base(cm, ActorKind.Shifter, obj, ActorSettings.None) { }
    public ShiftingPlatform(ContentManager cm, Texture2D TextureContent, Texture2D MapContent, Color[] pixelsContent, ObjectManager obj) : base(cm, ActorKind.Shifter, TextureContent, MapContent, pixelsContent, obj, ActorSettings.None) { }

    public override void RemoveFromOwner(Collidable collidable)
    {
        Point position = ((Movable)collidable).WorldPosition;
        // Adding half a tile makes the tile lookup use the object's centre, not its top-left
        // corner.
        Point index = DungeonLevelManager.ToTileCoordinate(new Point(position.X + DungeonLevelManager.TileSize / 2, position.Y + DungeonLevelManager.TileSize / 2));
        UpdatePosition(ref index);

        // Nothing is recorded on the tile the current hero occupies.
        if (!((Gardener)(object)((LevelBase)GetOwner().GetLevel()).CurrentHero).IsOnTile(index))
        {
            int instance = DungeonLevelManager.GetTileGrid()[index.X][index.Y].GetFrameCount();
            // Matches the 112-plus-frame-count pairing that ApplyTiles writes for gem tiles. Frame
            // 3 matches block type 115.
            bool status = instance != 10 && (int)GetTileType() == 112 + instance;
            // Frame count 10 accepts any block type outside 112 to 121.
            bool check = instance == 10 && ((int)GetTileType() < 112 || (int)GetTileType() > 121);

            if (status || check)
            {
                Placement sensor = new Placement(index, GetTileType());
                ((PhysicsObjectTracker)(object)GetOwner()).Track(sensor);
                MusicPlayer.Audio.PlaySoundEffect(71);

                if (status)
                {
                    // Only a matching gem pairing resets the level state; the frame-10 case does
                    // not.
                    GardenLevel.state = ContentType.None;
                }
            }
        }

        base.RemoveFromOwner(collidable);
    }

    private void UpdatePosition(ref Point interval)
    {
        // A dead zone of ±0.1 leaves the index unchanged. Velocity (2, 0) moves X back by one
        // tile, and (0, -0.5) moves Y forward by one.
        Vector2 deviation = ((VelocityPositionUpdater)(object)PositionUpdater).GetVelocity();

        if (deviation.X > 0.1f)
        {
            interval.X -= 1;
        }
        else if (deviation.X < -0.1f)
        {
            interval.X += 1;
        }
        if (deviation.Y > 0.1f)
        {
            interval.Y -= 1;
        }
        if (deviation.Y < -0.1f)
        {
            interval.Y += 1;
        }
    }

    public BlockType GetTileType()
    {
        return tileType;
    }

    public void SetTileType(BlockType instancia)
    {
        tileType = instancia;
    }
}
