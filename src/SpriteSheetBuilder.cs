/*
 * Builds three 60x66 render targets for a walker sprite from atlas regions chosen by the player
 * stats it is given. BuildTextures first calls BuildEntries, which reads the attack kind and an
 * integer triple from IPlayerStats. From these it fills either the walking entry fields or, when
 * the attack kind is 4 or more, the fall entry fields. It then allocates the three targets and
 * hands them to the effect renderer from ServiceLocator, choosing its head or body methods by the
 * same attack-kind test. The Render* methods here group the entry fields per facing and pass them
 * to the inherited BuildTexture: unrotated for the front, and turned a quarter turn either way for
 * the other two.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Base;

/// <summary>
/// Entries live in fields so the Render* calls made after BuildEntries can read them. Each
/// BuildEntries call rewrites only the group for its branch, so the other group keeps whatever an
/// earlier call left there.
/// </summary>
public sealed class SpriteSheetBuilder : TextureBuilder
{
    /// <summary>
    /// Set only through SetSpriteBatch and null until then; BuildTextures passes on whatever it
    /// holds.
    /// </summary>
    private SpriteBatch spriteBatch;
    /// <summary>
    /// Set only through SetContentManager; the constructor's contentManager argument goes to the
    /// base class, not to this field.
    /// </summary>
    private ContentManager contentManager;
    /// <summary>
    /// Walking entries, three per facing. The plain and 2 variants come from atlas cells picked by
    /// the first two values of the stats' triple; the 2w variants come from the third value with a
    /// fixed first argument of 8.
    /// </summary>
    private TextureBuilderEntry leftWalk;
    private TextureBuilderEntry leftWalk2;
    private TextureBuilderEntry leftWalk2w;
    private TextureBuilderEntry rightWalk;
    private TextureBuilderEntry rightWalk2;
    private TextureBuilderEntry rightWalk2w;
    private TextureBuilderEntry topWalk;
    private TextureBuilderEntry topWalk2;
    private TextureBuilderEntry topWalk2w;
    /// <summary>
    /// Fall entries. Each Body entry takes the whole 60x66 region with first argument 9; each plain
    /// one takes a 60x60 region, passed with transitionLayerDepth as its float argument.
    /// </summary>
    private TextureBuilderEntry leftFallBody;
    private TextureBuilderEntry leftFall;
    private TextureBuilderEntry rightFallBody;
    private TextureBuilderEntry rightFall;
    private TextureBuilderEntry topFallBody;
    private TextureBuilderEntry topFall;

    /// <summary>
    /// Placement offsets for the 60x60 fall entries in each facing, passed as their Vector2
    /// argument.
    /// </summary>
    private Vector2 leftFallOffset = new Vector2(-17, 3);
    private Vector2 rightFallOffset = new Vector2(9, -16);
    private Vector2 topFallOffset = new Vector2(-7, 19);
    /// <summary>
    /// Float argument for the fall entries; body and walk entries pass 1 in the same position.
    /// </summary>
    private float transitionLayerDepth = 0.2f;
    /// <summary>
    /// Side length of the square source region used by the fall entries.
    /// </summary>
    private int fallTextureDimensions = 60;
    /// <summary>
    /// Size of one atlas cell, of every walking source region and of the three render targets;
    /// GetAtlasPosition also steps through the atlas by this size.
    /// </summary>
    private Point walkingTextureDimensions = new Point(60, 66);
    /// <summary>
    /// Read only for the third walking region. It equals walkingTextureDimensions, so all three
    /// regions share one cell size.
    /// </summary>
    private Point walkingTextureDimensions2 = new Point(60, 66);
    private Point fallTexture = new Point(60, 60);
    /// <summary>
    /// Pivot for the quarter-turn rotations in the right and left renders; RenderHeadFront also
    /// passes it, with zero rotation.
    /// </summary>
    private Vector2 rotationOrigin = new Vector2(27, 30);
    /// <summary>
    /// Offset for the top* entries drawn by RenderBodyLeft and RenderHeadLeft; spiderWallOffset2
    /// serves the right* entries.
    /// </summary>
    private Vector2 spiderWallOffset = new Vector2(-10, 2);
    private Vector2 spiderWallOffset2 = new Vector2(12, 1);

    /// <summary>
    /// Cells per atlas row in GetAtlasPosition; with 2, cell numbers run left to right and then
    /// down.
    /// </summary>
    private int atlasCounterClamp = 2;

    /// <summary>
    /// Hands the base builder 44 strings fetched from StringTable by id, in this fixed order.
    /// </summary>
    public SpriteSheetBuilder(GraphicsDevice graphicDevice, ContentManager contentManager)
    : base(graphicDevice, contentManager, new string[]{
        StringTable.Get(2071839642), StringTable.Get(2071839657), StringTable.Get(2071839684),
        StringTable.Get(2071839504), StringTable.Get(2071839532), StringTable.Get(2071839613),
        StringTable.Get(2071839370), StringTable.Get(2071839455), StringTable.Get(2071839456),
        StringTable.Get(2071839290), StringTable.Get(2071839316), StringTable.Get(2071839334),
        StringTable.Get(2071846327), StringTable.Get(2071846340), StringTable.Get(2071846163),
        StringTable.Get(2071846181), StringTable.Get(2071846258), StringTable.Get(2071846017),
        StringTable.Get(2071846111), StringTable.Get(2071846122), StringTable.Get(2071845949),
        StringTable.Get(2071845961), StringTable.Get(2071845989), StringTable.Get(2071846833),
        StringTable.Get(2071846861), StringTable.Get(2071846681), StringTable.Get(2071846709),
        StringTable.Get(2071846721), StringTable.Get(2071846557), StringTable.Get(2071846569),
        StringTable.Get(2071846597), StringTable.Get(2071846431), StringTable.Get(2071846441),
        StringTable.Get(2071846467), StringTable.Get(2071845277), StringTable.Get(2071845303),
        StringTable.Get(2071845313), StringTable.Get(2071845147), StringTable.Get(2071845170),
        StringTable.Get(2071845199), StringTable.Get(2071845016), StringTable.Get(2071845044),
        StringTable.Get(2071845056), StringTable.Get(2071844881),
    })
    {
    }

    /// <summary>
    /// Maps a cell number to the pixel origin of that cell in an atlas atlasCounterClamp cells
    /// wide. The remainder picks the horizontal cell (stored in row) and the quotient the vertical
    /// one (stored in column). With 60x66 cells, position 3 gives remainder 1 and quotient 1, so
    /// (60, 66); position 4 gives (0, 132).
    /// </summary>
    private Point GetAtlasPosition(int position, Point atlasDimensions){
        int row = position % atlasCounterClamp;
        int column = position / atlasCounterClamp;
        return new Point(atlasDimensions.X * row, atlasDimensions.Y * column);
    }

    /// <summary>
    /// Requires walkingTextures to have at least three slots; slots 0 to 2 receive new targets on
    /// every call.
    /// </summary>
    public void BuildTextures(ref RenderTarget2D[] walkingTextures, IPlayerStats spiderResource)
    {
        SpriteBatch sprite = GetSpriteBatch();
        // Fills the entry fields for the current stats before any target is drawn.
        BuildEntries(spiderResource);

        // Slot 0 is sized by walkingTextureDimensions (60x66), matching what the Render* methods
        // draw with.
        walkingTextures[0] = new RenderTarget2D(
                graphicsDevice: base.GraphicsDevice,
                width: walkingTextureDimensions.X,
                height: walkingTextureDimensions.Y);

        // By the call order below, slot 1 receives the right-facing render and slot 2 the
        // left-facing one.
        walkingTextures[1] = new RenderTarget2D(
                graphicsDevice: base.GraphicsDevice,
                width: walkingTextureDimensions.X,
                height: walkingTextureDimensions.Y);

        walkingTextures[2] = new RenderTarget2D(
                graphicsDevice: base.GraphicsDevice,
                width: walkingTextureDimensions.X,
                height: walkingTextureDimensions.Y);

        // Same threshold as in BuildEntries, so the head renders go with the fall entries and the
        // body renders with the walking entries.
        AttackKind eSpiderWallCount = spiderResource.GetAttackKind();
        if((int)eSpiderWallCount >= 4){
            // Each slot gets exactly one render. The return keeps the body renders below from also
            // drawing into these targets.
            ServiceLocator.GetEffectRenderer().RenderHeadFront(sprite, ref walkingTextures[0]);
            ServiceLocator.GetEffectRenderer().RenderHeadRight(sprite, ref walkingTextures[1]);
            ServiceLocator.GetEffectRenderer().RenderHeadLeft(sprite, ref walkingTextures[2]);
            return;
        }

        ServiceLocator.GetEffectRenderer().RenderBodyFront(sprite, ref walkingTextures[0]);
        ServiceLocator.GetEffectRenderer().RenderBodyRight(sprite, ref walkingTextures[1]);
        ServiceLocator.GetEffectRenderer().RenderBodyLeft(sprite, ref walkingTextures[2]);
    }

    public void BuildEntries(IPlayerStats spiderResource)
    {
        // The triple's values are atlas cell numbers for the three walking layers; only the
        // walking branch reads them.
        IntTriple textureIndices = spiderResource.GetIntTriple();
        AttackKind eSpiderWallCount = spiderResource.GetAttackKind();
        // Attack kind 4 or more takes this branch and leaves the walk fields untouched.
        if((int)eSpiderWallCount >= 4){

            Rectangle largeTextureRectangle = new Rectangle(0, 0, 
            walkingTextureDimensions.X, walkingTextureDimensions.Y);

            Rectangle smallTextureRectangle = new Rectangle(0, 0,
            fallTextureDimensions, fallTextureDimensions);

            int text = 9;
            // Body entries use 9. The fall entries use attack kind plus 6, so kind 4 gives 10 and
            // kind 5 gives 11.
            int text2 = (int)eSpiderWallCount + 6;

            // The left body has no offset; the right and top bodies get the two wall offsets,
            // matching the walking entries.
            leftFallBody = new TextureBuilderEntry(text, largeTextureRectangle, new Vector2(0f, 0f), 1f, Color.White);
            rightFallBody = new TextureBuilderEntry(text, largeTextureRectangle, spiderWallOffset2, 1f, Color.White);
            topFallBody = new TextureBuilderEntry(text, largeTextureRectangle, spiderWallOffset, 1f, Color.White);
            leftFall = new TextureBuilderEntry(text2, smallTextureRectangle, leftFallOffset, transitionLayerDepth, Color.White);
            rightFall = new TextureBuilderEntry(text2, smallTextureRectangle, rightFallOffset, transitionLayerDepth, Color.White);
            topFall = new TextureBuilderEntry(text2, smallTextureRectangle, topFallOffset, transitionLayerDepth, Color.White);

            return;
        }

        // First walking region. For example, Values[0] = 5 gives origin (60, 132) and a 60x66
        // rectangle there; GetAtlasPosition is evaluated twice with the same result.
        Rectangle walkingTextureRectangle1 = new Rectangle(GetAtlasPosition(textureIndices.Values[0], walkingTextureDimensions).X, GetAtlasPosition(textureIndices.Values[0], walkingTextureDimensions).Y, walkingTextureDimensions.X, walkingTextureDimensions.Y);
        // The attack kind doubled gives the first walking argument, and that plus one gives the
        // second: kind 1 gives 2 and 3, kind 3 gives 6 and 7.
        int text3 = (int)eSpiderWallCount * 2;
        leftWalk = new TextureBuilderEntry(text3, walkingTextureRectangle1, new Vector2(0f, 0f), 1f, Color.White);
        rightWalk = new TextureBuilderEntry(text3, walkingTextureRectangle1, spiderWallOffset2, 1f, Color.White);
        topWalk = new TextureBuilderEntry(text3, walkingTextureRectangle1, spiderWallOffset, 1f, Color.White);

            Rectangle walkingTextureRectangle2 = new Rectangle(GetAtlasPosition(textureIndices.Values[1], walkingTextureDimensions).X, GetAtlasPosition(textureIndices.Values[1], walkingTextureDimensions).Y, walkingTextureDimensions.X, walkingTextureDimensions.Y);
            int secondTextureIndex = (int)eSpiderWallCount * 2 + 1;
            leftWalk2 = new TextureBuilderEntry(secondTextureIndex, walkingTextureRectangle2, new Vector2(0f, 0f), 1f, Color.White);
            rightWalk2 = new TextureBuilderEntry(secondTextureIndex, walkingTextureRectangle2, spiderWallOffset2, 1f, Color.White);
            topWalk2 = new TextureBuilderEntry(secondTextureIndex, walkingTextureRectangle2, spiderWallOffset, 1f, Color.White);

                Rectangle walkingTextureRectangle3 = new Rectangle(GetAtlasPosition(textureIndices.Values[2], walkingTextureDimensions2).X, GetAtlasPosition(textureIndices.Values[2], walkingTextureDimensions2).Y, walkingTextureDimensions2.X, walkingTextureDimensions2.Y);
                // The third layer uses 8 whatever the attack kind.
                int thirdTextureIndex = 8;
                leftWalk2w = new TextureBuilderEntry(thirdTextureIndex, walkingTextureRectangle3, new Vector2(0f, 0f), 1f, Color.White);
                rightWalk2w = new TextureBuilderEntry(thirdTextureIndex, walkingTextureRectangle3, spiderWallOffset2, 1f, Color.White);
                topWalk2w = new TextureBuilderEntry(thirdTextureIndex, walkingTextureRectangle3, spiderWallOffset, 1f, Color.White);
    }

    /// <summary>
    /// Draws the three left* walking entries, in array order, unrotated into a 60x66 target. Needs
    /// the walking branch of BuildEntries to have run.
    /// </summary>
    public void RenderBodyFront(SpriteBatch sprite, ref RenderTarget2D texture)
    {
        TextureBuilderEntry[] leftWall = {
            leftWalk, leftWalk2, leftWalk2w
        };

        BuildTexture(leftWall, sprite, walkingTextureDimensions.X, walkingTextureDimensions.Y, ref texture);
    }

    /// <summary>
    /// Same entry layout as the front view with the right* entries, rotated by PiOver2 radians
    /// about rotationOrigin.
    /// </summary>
    public void RenderBodyRight(SpriteBatch sprite, ref RenderTarget2D texture)
    {
        TextureBuilderEntry[] rightWall = {
            rightWalk, rightWalk2, rightWalk2w
        };

        BuildTexture(rightWall, sprite, walkingTextureDimensions.X, walkingTextureDimensions.Y, ref texture, MathHelper.PiOver2, rotationOrigin);
    }

    /// <summary>
    /// Uses the top* entries with the opposite quarter turn, -PiOver2.
    /// </summary>
    public void RenderBodyLeft(SpriteBatch sprite, ref RenderTarget2D texture)
    {
        TextureBuilderEntry[] topWall = {
            topWalk, topWalk2, topWalk2w
        };

        BuildTexture(topWall, sprite, walkingTextureDimensions.X, walkingTextureDimensions.Y, ref texture,
        -MathHelper.PiOver2, rotationOrigin);
    }

    /// <summary>
    /// Lists the fall entry before its body entry, with rotation 0. Needs the attack-kind branch of
    /// BuildEntries to have run.
    /// </summary>
    public void RenderHeadFront(SpriteBatch sprite, ref RenderTarget2D texture)
    {
        TextureBuilderEntry[] fallLeft = {
            leftFall, leftFallBody
        };

        BuildTexture(fallLeft, sprite, walkingTextureDimensions.X, walkingTextureDimensions.Y, ref texture, 0, rotationOrigin);
    }

    /// <summary>
    /// Right-facing fall view, a quarter turn about rotationOrigin as in RenderBodyRight.
    /// </summary>
    public void RenderHeadRight(SpriteBatch sprite, ref RenderTarget2D texture)
    {
        TextureBuilderEntry[] fallRight = {
            rightFall, rightFallBody
        };

        BuildTexture(fallRight, sprite, walkingTextureDimensions.X, walkingTextureDimensions.Y, ref texture, MathHelper.PiOver2, rotationOrigin);
    }

    /// <summary>
    /// Top fall entries with the -PiOver2 turn, matching RenderBodyLeft.
    /// </summary>
    public void RenderHeadLeft(SpriteBatch sprite, ref RenderTarget2D texture)
    {
        TextureBuilderEntry[] fallTop = {
            topFall, topFallBody
        };

        BuildTexture(fallTop, sprite, walkingTextureDimensions.X, walkingTextureDimensions.Y, ref texture,
        -MathHelper.PiOver2, rotationOrigin);
    }

    /// <summary>
    /// Must be called before BuildTextures, which draws with this batch.
    /// </summary>
    public void SetSpriteBatch(SpriteBatch sprite)
    {
        spriteBatch = sprite;
    }

    public SpriteBatch GetSpriteBatch()
    {
        return spriteBatch;
    }

    public void SetContentManager(ContentManager content)
    {
        contentManager = content;
    }

    public ContentManager GetContentManager()
    {
        return contentManager;
    }
}
