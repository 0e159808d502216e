/*
 * Represents a treasure object in a level. When the hero touches it, it marks its tile and
 * scatters several shop items with random amounts near the tile. It also acts as its own
 * description source, supplying a title, text, theme assets and a thumbnail to description UI.
 * Both constructors load an extra image from the textureNames table, and Draw layers that image
 * under the base actor picture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

using PlatformBase;

using TreasureHunt;

using Base;

public sealed class LevelDescriptor : TexturedActor, IDescriptible, IDescriptibleBase
{
    //I have to create it seperatly to I can load it from the ContentManager
    private Texture2D ObjectImgTex;

    /// <summary>
    /// objectId picks the path from textureNames for both base textures and for the extra image, so
    /// it must lie between 0 and 9.
    /// </summary>
    public LevelDescriptor(ContentManager content, ClusterSet clusterSet, Collider collider, int objectId, int typeId, bool check)
        : base(content, textureNames[objectId], textureNames[objectId], clusterSet, collider, objectId, typeId, check)
    {
        InitTexture(content, textureNames[objectId]);        
    }

    /// <summary>
    /// Here the base gets ready-made textures, and only the extra image is looked up, by
    /// _treasureTypeID, which must lie between 0 and 9.
    /// </summary>
    public LevelDescriptor(ContentManager content, Texture2D texture, Texture2D texture2, Color[] textureData, ClusterSet clusterSet, Collider collider, int _treasureTypeID, int _treasureInClusterID, bool check)
        : base(content, texture, texture2, textureData, clusterSet, collider, _treasureTypeID, _treasureInClusterID, check)
    {
        InitTexture(content, textureNames[_treasureTypeID]);
    }

    #region static
    public static string[] textureNames = new string[]{     "pictures/bonusitems/treasures/diamond1reg",
                                                            "pictures/bonusitems/treasures/gold1reg",
                                                            "pictures/bonusitems/treasures/gold2reg",
                                                            "pictures/bonusitems/treasures/diamond1mark",
                                                            "pictures/bonusitems/treasures/diamond1mark_selected",
                                                            "pictures/bonusitems/treasures/diamond1selected",
                                                            "pictures/bonusitems/treasures/gold1mark",
                                                            "pictures/bonusitems/treasures/gold1mark_selected",
                                                            "pictures/bonusitems/treasures/gold1selected",
                                                            "pictures/bonusitems/treasures/gold2mark"};


    public static string[] thumbnailNames = new string[]{   "treasure_diamond",
                                                            "treasure_gold",
                                                            "treasure_gold",
                                                            "treasure_diamond",
                                                            "treasure_diamond",
                                                            "treasure_diamond",
                                                            "treasure_gold",
                                                            "treasure_gold",
                                                            "treasure_gold",
                                                            "treasure_gold",
                                                            "treasure_gold",
                                                            "treasure_gold"};
    #endregion

    private void InitTexture(ContentManager content, string textureName)
    {
        ObjectImgTex = content.Load<Texture2D>(textureName);
    }

    public override void OnHeroContact(Gardener hero)
    {
        // Sets the touched tile's height to 10 in the shared binary game state before any items
        // spawn.
        GameDataStorage.BinaryState.tiles[GetOffset().X][GetOffset().Y].SetHeight((byte)10);

        Point position = DungeonLevelManager.ToWorldPosition(new Point(GetOffset().X, GetOffset().Y));
        // Moves the spawn point right by half a tile and down by a third of a tile. With a tile
        // size of 48, that adds 24 and 16.
        position.X = position.X + DungeonLevelManager.TileSize / 2;
        position.Y = position.Y + DungeonLevelManager.TileSize / 3;

        // Next(4) returns 0 to 3, so 2 to 5 items spawn.
        int count = GameTuning.RandomSource.Next(4) + 2;
        for (int i = 0; i < count; i++)
        {
            // Next(81) returns 0 to 80, so each amount is 10 to 90, which fits the byte cast
            // below.
            int amount = GameTuning.RandomSource.Next(81) + 10;
            int delay = 0;
            // Each item carries this object's cluster index and its own amount. All items spawn at
            // the same point with no delay.
            hero.GetCurrentScene().GetAiController().SpawnRandom(new ShopItem2(new BytePair((byte)GetClusterIndex(), (byte)amount)), new Vector2(position.X, position.Y), delay);
        }
    }

    public IObjectDescription GetGenericDescription()
    {
        // The title is the MineralType name for the cluster index and the description is the label
        // at that index, so the cluster index must be valid for both.
        return new ThemeAssets()
        {
            TitleFont = GameplayScreen.ms_frontEndFont,
            BodyFont = GameplayScreen.ms_frontEndTitleFont,
            Background = GameplayScreen.ms_frontEndBackTexture,
            Frame = GameplayScreen.ms_buttonA,
            ButtonImage = GameplayScreen.ms_buttonB,
            Icon = GameplayScreen.ms_buttonX,
            Cursor = GameplayScreen.ms_buttonY,
            Title = ((MineralType)GetClusterIndex()).ToString(),
            Description = ShopItem2.GetDescriptionLabels()[GetClusterIndex()],
        };
    }

    public Texture2D GetThumbnail()
    {
        return ObjectImgTex;
    }

    public Texture2D GetThumbnailBackground()
    {
        return null;
    }

    public void DrawSpecificDetails(ref Vector2 cursorPosition, SpriteBatch spriteBatch, SpriteFont font)
    {
        return;
    }

    public override string[] GetFrameNames(int typeId)
    {
        // typeId is ignored, and the shared static array itself is returned, so a change made by
        // any caller affects every instance.
        return thumbnailNames;
    }

    public override void Draw(SpriteBatch spriteBatch, DisplayWindow window)
    {
        // The extra image is drawn first through the base drawing code. The original picture is
        // then restored and drawn over it, so PictureTex holds the original again for all other
        // code.
        Texture2D originalTexture = PictureTex;
        PictureTex = ObjectImgTex;

        base.Draw(spriteBatch, window);

        PictureTex = originalTexture;
        base.Draw(spriteBatch, window);
    }
}
