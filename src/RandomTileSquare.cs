/*
 * Builds level pieces and platforms. RandomTileSquare picks one of three fixed 18 by 17 tile
 * patterns from a seed derived from the placement position, then lets the base placer decide
 * whether the room fits before writing the tiles. TexturedPlatform uses the integer value of a
 * PlatformKind to index two parallel static tables of 15 texture names, and attaches a
 * frame-by-frame texture updater only to kinds with more than one frame. CircularPlatform adds a
 * circular position updater after that setup. PlatformGroup owns a fixed-size array of
 * TexturedChaserGroup and forwards Update, Draw, Progress, Selection and mover attachment to every
 * slot, so each slot must be filled before any of those calls.
 */
using System;
using System.Text;
using Microsoft.Xna.Framework;
using PlatformBase;

/// <summary>
/// Salle dont le motif de tuiles est choisi au hasard
/// </summary>
public sealed class RandomTileSquare : RoomPlacer
{
    /// <summary>
    /// Motifs des salles
    /// </summary>
    TileKind[][] patternsArrays = new TileKind[][]
    {
        new TileKind[]// 0
        {
            NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,UpgradeTile,NoTile,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,UpgradeTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,DungeonTile,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,NoTile,DungeonTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,WallTileA,WallTileA,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,NoTile,NoTile,NoTile,UndefinedTile,NoTile,WallTileB,WallTileA,NoTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,NoTile,NoTile,TechnoTile,UndefinedTile,NoTile,NoTile,LadderTileB,NoTile,UndefinedTile,TechnoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,TechnoTile,TechnoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,NoTile,NoTile,TechnoTile,UndefinedTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,TechnoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,WallTileA,NoTile,NoTile,WallTileA,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,NoTile,NoTile,TechnoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,TechnoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,UndefinedTile,UndefinedTile,UndefinedTile,WallTileA,NoTile,NoTile,WallTileA,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            StartTile,NoTile,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,NoTile,UndefinedTile,UndefinedTile,WallTileA,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,NoTile,NoTile,NoTile,DungeonTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,NoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile
        },
        new TileKind[]// 1
        {
            EmptyTile,EmptyTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,
            EmptyTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,EmptyTile,
            NoTile,NoTile,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,
            NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,UndefinedTile,FloorTile,FloorTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,
            UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,
            UndefinedTile,NoTile,NoTile,DungeonTile,UndefinedTile,UndefinedTile,DungeonTile,NoTile,NoTile,DungeonTile,UndefinedTile,UndefinedTile,DungeonTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,
            UndefinedTile,UpgradeTile,NoTile,NoTile,NoTile,NoTile,RotateTile,NoTile,NoTile,UpgradeTile,NoTile,NoTile,NoTile,NoTile,LadderTileB,UndefinedTile,NoTile,NoTile,
            UndefinedTile,TechnoTile,TechnoTile,DungeonTile,NoTile,WallTileC,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,DungeonTile,TechnoTile,TechnoTile,UndefinedTile,NoTile,NoTile,
            NoTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,
            NoTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,WallTileA,NoTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,
            UndefinedTile,UndefinedTile,UndefinedTile,DungeonTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,DungeonTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,
            NoTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,StartTile,
            NoTile,NoTile,NoTile,UndefinedTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,
            UndefinedTile,UndefinedTile,NoTile,UndefinedTile,WallTileA,NoTile,NoTile,FloorTile,FloorTile,NoTile,NoTile,WallTileA,UndefinedTile,NoTile,UndefinedTile,UndefinedTile,NoTile,NoTile,
            UndefinedTile,UndefinedTile,NoTile,DungeonTile,UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,DungeonTile,NoTile,UndefinedTile,UndefinedTile,NoTile,EmptyTile,
            UndefinedTile,UndefinedTile,NoTile,NoTile,WallTileA,NoTile,NoTile,NoTile,NoTile,NoTile,WallTileA,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,
            UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile
        },
        new TileKind[]// 2
        {
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,NoTile,NoTile,NoTile,StartTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,EmptyTile,EmptyTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,DungeonTile,NoTile,NoTile,NoTile,DungeonTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,DungeonTile,DungeonTile,NoTile,DungeonTile,DungeonTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,
            UndefinedTile,UndefinedTile,NoTile,NoTile,NoTile,DrillTileB,NoTile,NoTile,NoTile,DrillTileB,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,
            UndefinedTile,UndefinedTile,NoTile,UndefinedTile,NoTile,DrillTileA,NoTile,TechnoTile,NoTile,DrillTileA,NoTile,UndefinedTile,NoTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,
            UndefinedTile,NoTile,NoTile,UndefinedTile,UndefinedTile,DungeonTile,DungeonTile,DungeonTile,DungeonTile,DungeonTile,UndefinedTile,UndefinedTile,NoTile,NoTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,
            UndefinedTile,WallTileB,NoTile,NoTile,NoTile,DungeonTile,DungeonTile,DungeonTile,DungeonTile,DungeonTile,NoTile,NoTile,WallTileB,NoTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,
            UndefinedTile,UndefinedTile,NoTile,NoTile,NoTile,DungeonTile,NoTile,LadderTileB,NoTile,DungeonTile,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,
            UndefinedTile,UndefinedTile,UndefinedTile,NoTile,NoTile,DungeonTile,NoTile,DungeonTile,NoTile,DungeonTile,NoTile,NoTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,
            UndefinedTile,UndefinedTile,NoTile,NoTile,NoTile,DungeonTile,NoTile,NoTile,NoTile,DungeonTile,NoTile,NoTile,NoTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,UndefinedTile,NoTile,UndefinedTile,NoTile,DungeonTile,WallTileB,WallTileB,NoTile,DungeonTile,NoTile,UndefinedTile,NoTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,UndefinedTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,NoTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,UndefinedTile,NoTile,UndefinedTile,NoTile,NoTile,NoTile,UndefinedTile,NoTile,NoTile,NoTile,UndefinedTile,NoTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,UndefinedTile,NoTile,NoTile,NoTile,PipeTileB,PipeTileB,NoTile,PipeTileB,PipeTileB,NoTile,NoTile,NoTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,UndefinedTile,UndefinedTile,UndefinedTile,ElectricTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,ElectricTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,
            EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,UndefinedTile,UndefinedTile,UndefinedTile,UndefinedTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile,EmptyTile
        }
    };
    /// <summary>
    /// Déclare une salle de 18 tuiles sur 17.
    /// </summary>
    public RandomTileSquare()
        : base(new Rectangle(0, 0, 18, 17), false)
    { }
    /// <summary>
    /// Choisi un motif, construit la salle. Vérifie si la salle peut être
    /// placée à la position donnée
    /// </summary>
    /// <param name="position">Position</param>
    /// <returns>Vrai si l'on peut placer la salle, faux sinon.</returns>
    public override bool TryPlace(Point position)
    {
        // The seed depends only on the position, so placing at the same point on the same runtime
        // always gives the same pattern. For example, (3, 2) gives seed 3 + 2 × 10 = 23. Distinct
        // points can share a seed, and then they pick the same pattern: (10, 0) and (0, 1) both
        // give 10.
        Random rn = new Random(position.X + position.Y * 10);
        // The upper bound of Next is exclusive, so the index is 0, 1 or 2, one per pattern. Each
        // pattern is a flat, row-major array of 17 rows of 18 entries (306 in all), matching the
        // 18 by 17 rectangle given to the base constructor. The bound comes from
        // patternsArrays.Length, so a further pattern of the same size is picked up without other
        // changes.
        TileKind[] tilestoDraw = patternsArrays[rn.Next(0, patternsArrays.Length)];
        // Runs on the chosen pattern before the base check, so anything it derives from that
        // pattern is already set when base.TryPlace evaluates the position.
        FindAnchor(tilestoDraw);
        // Tiles are written only when the base placer accepts the position. On refusal nothing is
        // applied and the caller gets false. A retry at the same point repeats the same pattern
        // choice, because the seed is unchanged.
        if (base.TryPlace(position))
        {
            // Copies the pattern into the map at the position, using the footprint's width and
            // height. These must describe the same 18 by 17 grid, or the row-major indices of the
            // flat array will not line up with the rows.
            ApplyTiles(position, footprint.Width, footprint.Height, tilestoDraw);
            return true;
        }
        return false;
    }
}
/// <summary>
/// Plateforme texturée
/// </summary>
public partial class TexturedPlatform : Platform, IProgressControl
{
    /// <summary>
    /// Durée d'affichage des frames
    /// </summary>
    protected float Speed;

    /// <summary>
    /// Crée une plateforme texturée
    /// </summary>
    /// <param name="contentManager">Loader de contenu</param>
    /// <param name="clusterSet">Groupe associé</param>
    /// <param name="collider">Collider associé</param>
    /// <param name="platformType">Type de plateforme</param>
    public TexturedPlatform(Microsoft.Xna.Framework.Content.ContentManager contentManager, ClusterSet clusterSet, Collider collider, PlatformKind platformType)
        : base(contentManager, GetFrameNames()[(int)platformType][0], GetBaseTextureNames()[(int)platformType], clusterSet, collider)
    {
        // Runs after the base constructor has loaded the kind's first frame and base texture. It
        // adds an animation updater only for kinds with more than one frame.
        CreateDynamicTexture(contentManager, platformType);
    }

    /// <summary>
    /// Crée une plateforme texturée
    /// </summary>
    /// <param name="contentManager">Loader de contenu</param>
    /// <param name="content">Contenu statique</param>
    /// <param name="dynamic">Contenu dynamique</param>
    /// <param name="textures">Couleurs</param>
    /// <param name="clusterSet">Groupe</param>
    /// <param name="collider">Collider</param>
    /// <param name="platformType">Type de plateforme</param>
    public TexturedPlatform(Microsoft.Xna.Framework.Content.ContentManager contentManager,
        Microsoft.Xna.Framework.Graphics.Texture2D content, Microsoft.Xna.Framework.Graphics.Texture2D dynamic,
        Microsoft.Xna.Framework.Color[] textures, ClusterSet clusterSet,
        PlatformBase.Collider collider, PlatformKind platformType)
        : base(contentManager, content, dynamic, textures, clusterSet, collider)
    {
        // Here the textures come from the caller, but the animation updater is still chosen by
        // platformType. That value must therefore index the tables below (0 to 14), even though no
        // name is looked up for the base call.
        CreateDynamicTexture(contentManager, platformType);
    }
    /// <summary>
    /// Créé la texture dynamique de la plateforme
    /// </summary>
    /// <param name="contentManager">Loader</param>
    /// <param name="platformType">Type de plateforme</param>
    void CreateDynamicTexture(Microsoft.Xna.Framework.Content.ContentManager contentManager, PlatformKind platformType)
    {
        // GetFrameNames() and AnimationFrameNames are the same array. A kind whose frame list
        // holds a single name gets no TextureUpdater and stays static. For a longer list, the
        // updater receives the whole list and its length as the frame count. For example, the kind
        // at index 8 lists 24 names, so its updater gets a count of 24; a name repeated in
        // consecutive entries takes up several positions of that sequence.
        if (GetFrameNames()[(int)platformType].Length > 1)
            TextureUpdater = new PlatformBase.LinearTextureUpdater(contentManager, AnimationFrameNames[(int)platformType], GameTuning.HudMargin, (uint)AnimationFrameNames[(int)platformType].Length);
    }
    /// <summary>
    /// Affecte la durée d'affichage des frames
    /// </summary>
    /// <param name="index">Index</param>
    public virtual void Progress(int index)
    {
        // The index argument is not read. Every call stores the same GameTuning.JitterAmount in
        // Speed, and the parameterless overload returns it.
        Speed = GameTuning.JitterAmount;
    }
    /// <summary>
    /// Donne la durée d'affichage des frames
    /// </summary>
    /// <returns>Durée</returns>
    public virtual float Progress()
    {
        // Returns 0 until Progress(int) has run, because a float field starts at zero.
        return Speed;
    }
    /// <summary>
    /// Noms de fichiers des frames
    /// </summary>
    public static string[][] GetFrameNames()
    {
        // Returns the static table itself, not a copy. A change made through the result therefore
        // affects every platform constructed afterwards.
        return AnimationFrameNames;
    }
    /// <summary>
    /// Noms de fichiers des textures de base
    /// </summary>
    public static string[] GetBaseTextureNames()
    {
        // As with GetFrameNames, this is the live shared array, indexed by the integer value of
        // PlatformKind.
        return BaseTextureNames;
    }

    #region Buffer

    /// <summary>
    /// Noms des fichiers de textures
    /// </summary>
    public static string[][] AnimationFrameNames = new string[][]{
        new string[]{StringTable.GetString(2071822743)},
        new string[]{StringTable.GetString(2071822754)},
        new string[]{StringTable.GetString(2071822835)},
        new string[]{StringTable.GetString(2071822606)},
        new string[]{StringTable.GetString(2071822684)},
        new string[]{StringTable.GetString(2071822696)},
        new string[]{StringTable.GetString(2071822520), StringTable.GetString(2071822550), StringTable.GetString(2071822564), StringTable.GetString(2071822386)},
        new string[]{StringTable.GetString(2071822400), StringTable.GetString(2071823261), StringTable.GetString(2071823286), StringTable.GetString(2071823299)},
        new string[]{StringTable.GetString(2071823132), StringTable.GetString(2071823132), StringTable.GetString(2071823158), StringTable.GetString(2071823158),
            StringTable.GetString(2071823132), StringTable.GetString(2071823132), StringTable.GetString(2071823168), StringTable.GetString(2071823168),
            StringTable.GetString(2071823132), StringTable.GetString(2071823132), StringTable.GetString(2071823158), StringTable.GetString(2071823158),
            StringTable.GetString(2071823132), StringTable.GetString(2071823132), StringTable.GetString(2071823168), StringTable.GetString(2071823168),
            StringTable.GetString(2071823132), StringTable.GetString(2071823002), StringTable.GetString(2071823132), StringTable.GetString(2071823002),
            StringTable.GetString(2071823132), StringTable.GetString(2071823002), StringTable.GetString(2071823132), StringTable.GetString(2071823002)},
        new string[]{StringTable.GetString(2071823028), StringTable.GetString(2071823046), StringTable.GetString(2071823046), StringTable.GetString(2071823028),
            StringTable.GetString(2071823028), StringTable.GetString(2071822856), StringTable.GetString(2071822856), StringTable.GetString(2071823028),
            StringTable.GetString(2071823028), StringTable.GetString(2071823028), StringTable.GetString(2071822856), StringTable.GetString(2071822856),
            StringTable.GetString(2071823046), StringTable.GetString(2071823046)},
        new string[]{StringTable.GetString(2071822938), StringTable.GetString(2071822949), StringTable.GetString(2071829932), StringTable.GetString(2071822949)},
        new string[]{StringTable.GetString(2071822938)},
        new string[]{StringTable.GetString(2071830007), StringTable.GetString(2071829822), StringTable.GetString(2071829881), StringTable.GetString(2071829822)},
        new string[]{StringTable.GetString(2071830007)},
        new string[]{StringTable.GetString(2071829632), StringTable.GetString(2071829717)}};
    /// <summary>
    /// Holds one base texture name per kind, parallel to AnimationFrameNames. Both tables hold 15
    /// entries and must keep the same length and order, because the constructor indexes them with
    /// the same value. Several kinds reuse the same entry.
    /// </summary>
    public static string[] BaseTextureNames = new string[]{//Noms des textures de base
        StringTable.GetString(2071829734),
        StringTable.GetString(2071829554),
        StringTable.GetString(2071829554),
        StringTable.GetString(2071829554),
        StringTable.GetString(2071829554),
        StringTable.GetString(2071829554),
        StringTable.GetString(2071829578),
        StringTable.GetString(2071830426),
        StringTable.GetString(2071829554),
        StringTable.GetString(2071830441),
        StringTable.GetString(2071830522),
        StringTable.GetString(2071830522),
        StringTable.GetString(2071830276),
        StringTable.GetString(2071830276),
        StringTable.GetString(2071830350)};

    #endregion
}
/// <summary>
/// Plateforme à mouvement circulaire
/// </summary>
public sealed class CircularPlatform : TexturedPlatform
{
    /// <summary>
    /// The TexturedPlatform constructor runs first, loading the textures and any animation updater.
    /// Only then is the position updater replaced with a circular one.
    /// </summary>
    public CircularPlatform(Microsoft.Xna.Framework.Content.ContentManager contentManager, ClusterSet clusterSet, Collider collider, PlatformKind platformType)
        : base(contentManager, clusterSet, collider, platformType)
    {
        SetCircularMovement(contentManager);
    }

    /// <summary>
    /// Same order as the other constructor, for textures supplied by the caller.
    /// </summary>
    public CircularPlatform(Microsoft.Xna.Framework.Content.ContentManager contentManager,
        Microsoft.Xna.Framework.Graphics.Texture2D content, Microsoft.Xna.Framework.Graphics.Texture2D dynamic,
        Microsoft.Xna.Framework.Color[] textures, ClusterSet clusterSet,
        PlatformBase.Collider collider, PlatformKind platformType)
        : base(contentManager, content, dynamic, textures, clusterSet, collider, platformType)
    {
        SetCircularMovement(contentManager);
    }

    /// <summary>
    /// Passes drawing unchanged to TexturedPlatform.
    /// </summary>
    public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Base.DisplayWindow window)
    {
        base.Draw(spriteBatch, window);
    }

    /// <summary>
    /// Affecte un mouvement circulaire à la plateforme.
    /// </summary>
    /// <param name="contentManager">Loader</param>
    void SetCircularMovement(Microsoft.Xna.Framework.Content.ContentManager contentManager)
    {
        // contentManager is not used here. The cast on null selects the CircularPositionUpdater
        // constructor overload that takes CircularPositionUpdaterParams. This assignment replaces
        // whatever PositionUpdater the base constructors set.
        PositionUpdater = new PlatformBase.CircularPositionUpdater((PlatformBaseDataTypes.CircularPositionUpdaterParams)null);
    }
}
/// <summary>
/// Groupe de plateformes
/// </summary>
public sealed class PlatformGroup : Base.Drawable, ISelectionProvider, IProgressControl
{
    /// <summary>
    /// Plateformes
    /// </summary>
    TexturedChaserGroup[] platforms;
    /// <summary>
    /// Crée un groupe de plateformes
    /// </summary>
    /// <param name="contentManager">Loader</param>
    /// <param name="capacity">Capacité du groupe</param>
    public PlatformGroup(Microsoft.Xna.Framework.Content.ContentManager contentManager, int capacity)
        : base(contentManager, (string)null)
    {
        // Every slot starts null. The loops below dereference each slot, so all entries must be
        // filled through the array returned by GetPlatforms before Update, Draw, Progress,
        // Selection or AttachMover runs. A capacity of zero turns all of those into no-ops, and a
        // negative capacity throws OverflowException here.
        platforms = new TexturedChaserGroup[capacity];
    }

    #region IDrawable Members

    /// <summary>
    /// Met à jour l'objet.
    /// </summary>
    /// <param name="gameTime">Temps</param>
    /// <returns>Vrai.</returns>
    public override bool Update(Microsoft.Xna.Framework.GameTime gameTime)
    {
        // Updates each slot once per call, in array order.
        foreach (TexturedChaserGroup p in platforms)
        {
            p.Update(gameTime);
        }
        // Reports true whatever the platform groups do.
        return true;
    }

    /// <summary>
    /// Dessine l'objet.
    /// </summary>
    /// <param name="spriteBatch">SpriteBatch</param>
    /// <param name="window">Fenêtre</param>
    public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch, Base.DisplayWindow window)
    {
        // Draws every slot in array order with the caller's batch and window; the group draws
        // nothing of its own.
        foreach (TexturedChaserGroup p in platforms)
        {
            p.Draw(spriteBatch, window);
        }
    }

    #endregion

    #region IProgressControl Members

    /// <summary>
    /// Affecte un temps d'attente.
    /// </summary>
    /// <param name="index">Valeur du temps</param>
    public void Progress(int index)
    {
        // Forwards the same index to every platform group.
        foreach (TexturedChaserGroup p in platforms)
        {
            p.Progress(index);
        }
    }

    /// <summary>
    /// Donne le temps d'attente moyen des frames.
    /// </summary>
    /// <returns></returns>
    public float Progress()
    {
        // Always returns 0; no value is gathered from the platforms.
        return 0;
    }

    #endregion

    #region ISelectionProvider Members

    /// <summary>
    /// Affecte la sélection à toutes les plateformes.
    /// </summary>
    /// <param name="index">Sélection</param>
    public void Selection(int index)
    {
        // Every platform group receives the same selection index.
        foreach (TexturedChaserGroup p in platforms)
        {
            p.Selection(index);
        }
    }

    public TexturedUpdatable Selection()
    {
        // The group exposes no single selected item, so callers get null.
        return null;
    }

    #endregion

    #region Accessors

    /// <summary>
    /// Plateformes.
    /// </summary>
    public TexturedChaserGroup[] GetPlatforms()
    {
        // Returns the live array, not a copy. Assigning its slots is how platforms enter the
        // group.
        return platforms;
    }

    /// <summary>
    /// Set mover to all platforms.
    /// </summary>
    /// <param name="smv">Mover</param>
    public void AttachMover(PlatformBase.Movable smv)
    {
        // Attaches every slot to the same mover, so all platforms follow one parent. A slot that
        // is still null throws NullReferenceException here.
        for (int i = 0; i < platforms.Length; i++)
            platforms[i].AttachToParent(smv);
    }

    #endregion
}
