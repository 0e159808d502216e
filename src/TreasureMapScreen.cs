/*
 * Shows a top-down map of the current level and, in help mode, lets the player pick the tile where
 * the left gate's owner chest is placed. The map is a texture with one texel per tile, built in
 * CompileMapImage from GameDataStorage.BinaryState.tiles. Its draw scale comes from the
 * DisplayWindow zoom, and the slice drawn follows the window's scroll. The cursor
 * (_playerPosition) is kept in those same texel units. The constructor seeds it, HandleInput moves
 * and clamps it each frame and recentres the window on it, and UpdatePlayerPosition searches
 * around it for a valid placement tile. LoadContent must run before HandleInput or Draw, because
 * it creates _displayWindow, _texMap and the tile lists both of them read.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Base;

public sealed class TreasureMapScreen : GameScreen
{
    #region Constants

    /// <summary>
    /// Pixel margins that DrawArrowEntity uses both to decide when an entity counts as off screen
    /// and to place the edge arrows.
    /// </summary>
    public static float screenMargin = 100f;
    public static float arrowSize = 32f;
    public static float edgePadding = 10f;
    /// <summary>
    /// Static initializers run in textual order, so the three values above are already set here.
    /// The positions assume a 1280x720 screen: left X = 100+10 = 110, right X = 1280-100-32-10 =
    /// 1138, top Y = 110, bottom Y = 720-142 = 578.
    /// </summary>
    public static Vector2 leftEdgePosition = new Vector2(screenMargin + edgePadding, 360f);
    public static Vector2 rightEdgePosition = new Vector2(1280f - screenMargin - arrowSize - edgePadding, 360f);
    public static Vector2 topEdgePosition = new Vector2(640f, screenMargin + edgePadding);
    public static Vector2 bottomEdgePosition = new Vector2(640f, 720f - screenMargin - arrowSize - edgePadding);

    #endregion Constants

    /// <summary>
    /// The constructor overwrites this only when it is given a player index; otherwise the value
    /// from earlier screens, or One, stays.
    /// </summary>
    public static PlayerIndex? ActivePlayer = PlayerIndex.One;



    #region Attributes

    /// <summary>
    /// Previous-frame input states, compared with the current ones in HandleInput to detect press
    /// and release edges. They are saved only at the end of HandleInput, so its early returns leave
    /// them holding older states.
    /// </summary>
    private GamePadState _lastGamePadState;
    private KeyboardState _lastKeyboardState;

    private ContentManager _content;
    private SpriteFont _font;
    private SpriteFont _fontSmall;
    private SpriteFont _fontBig;
    /// <summary>
    /// Set to point filtering and clamp addressing in LoadContent, so each map texel scales up as a
    /// solid block when zoomed.
    /// </summary>
    private SamplerState _sampler = new SamplerState();
    private Texture2D _texMap;
    private Texture2D _texHelpPopup;
    private Texture2D _texPortal;
    private Texture2D _texPlayer;
    private Texture2D _texPopupBox;
    private Texture2D _texPopupEndBattle;

    private Texture2D _texArrowRight;
    private Texture2D _texArrowUp;
    private Texture2D _texPopupLv2;
    private Texture2D _texPopupLv4;
    private Texture2D _texPopupLv5;
    private Texture2D _texMoon;
    private Texture2D _texSky;
    private Texture2D _texScroll;
    private Texture2D _texPopupApple;
    private Texture2D _texPopupStone;
    private Texture2D _texPopupSell;
    private Texture2D _texPopupReview;
    private Texture2D _texRubisWall;

    private DisplayWindow _displayWindow;
    private Vector2 _playerPosition = Vector2.Zero;
    private DungeonLevelManager _engine;
    private Gardener _hunter;
    private bool _withHelp;
    /// <summary>
    /// World positions collected by CompileMapImage. Draw reads _listTreasureTiles and
    /// DrawMapWithEntities reads _listDoorTiles.
    /// </summary>
    private List<Point> _listTreasureTiles = new List<Point>();
    private List<Point> _listDoorTiles = new List<Point>();
    /// <summary>
    /// Stays Point.Zero when InitMap finds no unset marker, and Draw skips the portal in that case.
    /// </summary>
    private Point _portalPosition = Point.Zero;

    private Color _colorBackground = Color.Lavender;
    private Color _colorWall = new Color(14, 15, 17);
    private Color _colorDoor = new Color(28, 54, 34);
    private Color _colorStone = new Color(87, 203, 108);
    /// <summary>
    /// Indexed by tile slot value minus 102 in CompileMapImage. The 33 entries cover slot values
    /// 102 to 134.
    /// </summary>
    private readonly Color[] _colorGeodBorder =
    {
        new Color(44, 235, 173),
        new Color(32, 215, 031),
        new Color(107, 003, 159),
        new Color(208, 091, 175),
        new Color(071, 198, 229),
        new Color(229, 143, 071),
        new Color(39, 151, 208),
        new Color(201, 175, 124),
        new Color(40, 42, 192),
        new Color(48, 30, 61),
        new Color(184, 55, 32),
        new Color(129, 59, 47),
        new Color(84, 38, 31),
        new Color(178, 125, 61),
        new Color(255, 234, 52),
        new Color(147, 155, 129),
        new Color(46, 78, 64),
        new Color(242, 242, 242),
        new Color(40, 255, 08),
        new Color(119, 08, 11),
        new Color(52, 64, 34),
        new Color(57, 69, 39),
        new Color(22, 127, 63),
        new Color(33, 115, 092),
        new Color(46, 096, 46),
        new Color(55, 120, 45),
        new Color(71, 045, 19),
        new Color(186, 186, 186),
        new Color(149, 149, 149),
        new Color(222, 222, 222),
        new Color(97, 97, 97),
        new Color(43, 43, 43),
        new Color(121, 97, 58),
    };


    /// <summary>
    /// Half-width of the square UpdatePlayerPosition searches, chosen by DisplayWindow.ZoomIndex: 5
    /// at index 0, 3 at index 1, 1 at index 2. A zoom index above 2 would fall outside this array.
    /// </summary>
    private readonly int[] _tileRange = { 5, 3, 1 };
    /// <summary>
    /// Radius passed to DungeonLevelManager.IsAreaClear both when colouring the map and when
    /// searching for a placement tile.
    /// </summary>
    private int _revealRadius = 2;
    private Point _boxPosition;
    /// <summary>
    /// Pixel anchor and offsets for the popup box contents and the zoom label laid out in Draw.
    /// </summary>
    private Vector2 _xpBarPosition = new Vector2(540.0f, 100.0f);
    private int _paperPosOffsetX = 80;
    private int _paperPosOffsetY = 20;
    private int _popupEndBattleOffset = 80;
    private int _XpBarPosOffsetX = -2;
    private int _XpBarPosOffsetY = 190;
    private int _ArrowBarPosOffsetY = -6;
    private int _ArrowBarPosOffsetX = -50;
    private int _zoomIconOffsetY;
    private Vector2 _measureTreasure = new Vector2(160f, 40f);
    private Color _colorTreasure = new Color(245, 193, 43);
    private Color _colorTreasureMissing = new Color(189, 181, 0xb5);
    private Vector2 _XPOffset = new Vector2(25f, 55f);

    #endregion Attributes

    /// <summary>
    /// In help mode the cursor starts on the gate's owner chest; otherwise it starts on the hunter.
    /// The screen fades in over 1.5 s and closes at once.
    /// </summary>
    public TreasureMapScreen(PlayerIndex? playerIndex, DungeonLevelManager engine, Gardener hunter, bool withHelp) : base()
    {
        if (playerIndex.HasValue)
        {
            ActivePlayer = new PlayerIndex?(playerIndex.Value);
        }
        _engine = engine;
        _hunter = hunter;

        _withHelp = withHelp;

        this.TransitionOnTime = TimeSpan.FromSeconds(1.5);
        this.TransitionOffTime = TimeSpan.FromSeconds(0.0);

        // Where are we looking ?
        if (_withHelp)
        {
            //- Look at the portal
            InitOnHunterZone();
        }
        else
        {
            //- Look at the hero now
            InitOnHunterPosition();
        }

        // Only at tutorial step Tuto_8_Portal is the start cursor nudged by PortalOffset, which is
        // (-8, -18) in map texel units.
        if (withHelp && hunter.GetHelpMode() == TreasureHunt.EHelpMode.Tuto_8_Portal)
        {
            // Shift a little towards the portal
            SetCursorPosition(GetCursorPosition() + PortalOffset);
        }

        // Raised here so HandleInput's confirm check at its start applies while this screen is
        // open.
        HelpPagesScreen.tutorialExited = true;
    }

    /// <summary>
    /// Applied once in the constructor, in cursor (texel) units.
    /// </summary>
    public static Vector2 PortalOffset = new Vector2(-8.0f, -18.0f);

    public Vector2 GetCursorPosition() { return _playerPosition; }
    public void SetCursorPosition(Vector2 pos) {  _playerPosition = pos; }


    /// <summary>
    /// Converts the hunter's world position with DungeonLevelManager.ToTileCoordinates and puts the
    /// cursor there.
    /// </summary>
    void InitOnHunterPosition()
    {
        Point point = _hunter.WorldPosition;
        Point point2 = DungeonLevelManager.ToTileCoordinates(point.X, point.Y);
        SetCursorPosition(new Vector2((float)point2.X, (float)point2.Y));
    }

    /// <summary>
    /// Uses the local position of the left gate's owner chest, converted with
    /// DungeonLevelManager.ToTileCoordinate, as the start cursor.
    /// </summary>
    void InitOnHunterZone()
    {
        Point currentAreaCenter = DungeonLevelManager.ToTileCoordinate(new Point(
            (int)_hunter.GetCurrentScene().GetLeftGate().OwnerChest().LocalPosition.X,
            (int)_hunter.GetCurrentScene().GetLeftGate().OwnerChest().LocalPosition.Y));
        SetCursorPosition(new Vector2((float)currentAreaCenter.X, (float)currentAreaCenter.Y));
    }

    /// <summary>
    /// Does nothing outside help mode. From the cursor tile it asks UpdatePlayerPosition for a
    /// nearby valid tile. On success it moves the chest to that tile's world position, attaches the
    /// hunter to the chest, closes the portal help and exits. On failure it only plays a sound, and
    /// the screen stays open.
    /// </summary>
    private void PlacePortal()
    {
        if (_withHelp)
        {
            int x = (int)GetCursorPosition().X;
            int y = (int)GetCursorPosition().Y;
            if (UpdatePlayerPosition(ref x, ref y))
            {
                Point tile = new Point(x, y);
                Point worldPosition = DungeonLevelManager.ToWorldPosition(tile);
                _hunter.GetCurrentScene().GetLeftGate().OwnerChest().LocalPosition = new Vector2((float)worldPosition.X, (float)worldPosition.Y);
                _hunter.AttachTo(_hunter.GetCurrentScene().GetLeftGate().OwnerChest(), false, false);
                HelpPagesScreen.ClosePortalHelp(this.ScreenManager, this.ControllingPlayer, _hunter);
                this.ExitScreen();
                return;
            }
            MusicPlayer.Audio.PlaySoundEffect(68);
        }
    }

    /// <summary>
    /// Returns false, leaving x and y untouched, when the cursor is within the search half-width r
    /// of any border. The strict test keeps i in 1..width-1 and j in 1..height-1, so the tile
    /// lookups stay in range. Otherwise it scans the (2r+1) by (2r+1) square column by column and
    /// writes back the first tile that is not clear and has sheet row 1. Example: r = 3 and cursor
    /// (20,30) scans i 17..23 and, for each i, j 27..33.
    /// </summary>
    private bool UpdatePlayerPosition(ref int x, ref int y)
    {
        int _tileRange = this._tileRange[this._displayWindow.ZoomIndex];
        if (x <= _tileRange || x >= GameDataStorage.BinaryState.width - _tileRange || y <= _tileRange || y >= GameDataStorage.BinaryState.height - _tileRange)
        {
            return false;
        }
        for (int i = x - _tileRange; i <= x + _tileRange; i++)
        {
            for (int j = y - _tileRange; j <= y + _tileRange; j++)
            {
                // The flag is false only when the area is not clear and the sheet row equals 1;
                // that is the accepted tile.
                bool flag = this._engine.IsAreaClear(i, j, this._revealRadius) || !(GameDataStorage.BinaryState.tiles[i][j].GetSheetRow() == 1);
                if (!flag)
                {
                    x = i;
                    y = j;
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Chooses _texPopupLv5 when UpdatePlayerPosition finds a tile and _texPopupLv4 when it does
    /// not, then returns that result. Both textures are loaded only in help mode, where Draw calls
    /// this.
    /// </summary>
    private bool DrawPressButtonBox(SpriteBatch spriteBatch, int buttonSize)
    {
        Texture2D texture2D = this._texPopupLv5;
        bool withHelp = true;
        int num = (int)this.GetCursorPosition().X;
        int num2 = (int)this.GetCursorPosition().Y;
        if (!this.UpdatePlayerPosition(ref num, ref num2))
        {
            texture2D = this._texPopupLv4;
            withHelp = false;
        }
        // Centres the popup from the chosen texture's size, less half a zoomed tile. Example: a
        // 1280-wide viewport, zoom 4 and a 400-wide texture give X = 640 - 2 - 200 = 438. Draw
        // reuses _boxPosition right after this call, so the call must come first.
        this._boxPosition = new Point(
            this.ScreenManager.GraphicsDevice.Viewport.Width / 2 - buttonSize / 2 - texture2D.Width / 2,
            this.ScreenManager.GraphicsDevice.Viewport.Height / 2 - buttonSize / 2 - texture2D.Height / 2);
        spriteBatch.Draw(this._texPopupBox, new Rectangle(this._boxPosition.X, this._boxPosition.Y, this._texPopupBox.Width, this._texPopupBox.Height), null, Color.White);
        spriteBatch.Draw(texture2D, new Rectangle(this._boxPosition.X, this._boxPosition.Y, texture2D.Width, texture2D.Height), null, Color.White);
        return withHelp;
    }


    /// <summary>
    /// Draws the _texRubisWall sprite on every tile whose sheet row was 10 to 12.
    /// </summary>
    private void DrawMapWithEntities(SpriteBatch spriteBatch)
    {
        foreach (Point current in _listDoorTiles)
        {
            DrawEntity(spriteBatch, _texRubisWall, current, false);
        }
    }




    /// <summary>
    /// Returns the sprite's top-left on screen whether or not it was drawn. The size is reset to
    /// the texture's own, so sprites keep pixel size at every zoom while their position follows the
    /// map.
    /// </summary>
    private Vector2 DrawEntity(SpriteBatch spriteBatch, Texture2D texEntity, Point entityWorldPos, bool withZoom)
    {
        // width and height in pixels
        int width = texEntity.Width;
        int height = texEntity.Height;

        // draw the object at the center of the tile
        Point screenPos = DungeonLevelManager.ToTileCoordinates(entityWorldPos.X + width / 2, entityWorldPos.Y + height / 2);
        Rectangle rectangle;

        bool result = _displayWindow.TransformSpriteRectangle(new Rectangle(screenPos.X, screenPos.Y, width, height), out rectangle, false);
        rectangle.X -= width / 2;
        rectangle.Y -= height / 2;
        rectangle.Width = width;
        rectangle.Height = height;

        if (result)
        {
            if (withZoom)
            {
                // The scale is a once-per-second sawtooth: 0.5 at 0 ms, rising to about 1.70 at
                // 999 ms, then dropping back. Drawing around the centre origin makes the sprite
                // grow from its middle.
                float s = (float)DateTime.Now.Millisecond * 0.0012f + 0.5f;
                Vector2 origin = new Vector2((float)width * 0.5f, (float)height * 0.5f);
                spriteBatch.Draw(
                    texEntity,
                    new Vector2((float)rectangle.X, (float)rectangle.Y) + origin,
                    null,
                    Color.White,
                    0.0f,
                    origin,
                    s, 
                    SpriteEffects.None,
                    0.0f);
            }
            else
                spriteBatch.Draw(texEntity, rectangle, null, Color.White);
        }
        
        return new Vector2(rectangle.X, rectangle.Y);
    }



    /// <summary>
    /// Same drawing as DrawEntity, and it also draws labelled edge arrows when the sprite lies
    /// outside the screen margins. The half-size shift and the size override happen only when the
    /// transform succeeds. On failure the edge tests use the rectangle as the transform produced
    /// it.
    /// </summary>
    private Vector2 DrawArrowEntity(SpriteBatch spriteBatch, Texture2D texEntity, Point entityWorldPos, bool withZoom)
    {
        // width and height in pixels
        int width = texEntity.Width;
        int height = texEntity.Height;

        // draw the object at the center of the tile
        Point screenPos = DungeonLevelManager.ToTileCoordinates(entityWorldPos.X + width / 2, entityWorldPos.Y + height / 2);
        Rectangle rectangle;

        bool result = _displayWindow.TransformSpriteRectangle(new Rectangle(screenPos.X, screenPos.Y, width, height), out rectangle, false);

        if (result)
        {
            rectangle.X -= width / 2;
            rectangle.Y -= height / 2;
            rectangle.Width = width;
            rectangle.Height = height;

            if (withZoom)
            {
                float s = (float)DateTime.Now.Millisecond * 0.0012f + 0.5f;
                Vector2 origin = new Vector2((float)width * 0.5f, (float)height * 0.5f);
                spriteBatch.Draw(
                    texEntity,
                    new Vector2((float)rectangle.X, (float)rectangle.Y) + origin,
                    null,
                    Color.White,
                    0.0f,
                    origin,
                    s,
                    SpriteEffects.None,
                    0.0f);
            }
            else
                spriteBatch.Draw(texEntity, rectangle, null, Color.White);
        }

        // add direction arrows when the entity is off screen
        Vector2 retVal = new Vector2(rectangle.X, rectangle.Y);
        // Left arrow when the sprite's right edge is left of margin plus arrow (132 px). Example:
        // X = 50 and width 32 give 82 - 132 < 0. The horizontal and vertical tests are
        // independent, so a corner case shows two arrows.
        if (rectangle.X + rectangle.Width - (screenMargin + arrowSize) < 0f)
        {
            // The left arrow is the right-arrow texture flipped horizontally, with its label 32 px
            // further inside the screen.
            SpriteEffects spriteEffects = SpriteEffects.FlipHorizontally;
            spriteBatch.Draw(_texArrowRight, leftEdgePosition, null, Color.White, 0.0f, Vector2.Zero, 1.0f, spriteEffects, 0.0f);
            spriteBatch.DrawString(_font, StringTable.Get(2071849260), leftEdgePosition + new Vector2(32f, 0f), _colorTreasure, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.5f);
        }
        else if (rectangle.X + (screenMargin + arrowSize) > _displayWindow.WindowRectangle.Width)
        {
            spriteBatch.Draw(_texArrowRight, rightEdgePosition, null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(_font, StringTable.Get(2071849260), rightEdgePosition - new Vector2(32f, 0f), _colorTreasure, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.5f);
        }

        if (rectangle.Y + rectangle.Height - (screenMargin + arrowSize) < 0f)
        {
            spriteBatch.Draw(_texArrowUp, topEdgePosition, null, Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.0f);
            spriteBatch.DrawString(_font, StringTable.Get(2071849260), topEdgePosition + new Vector2(0f, 32f), _colorTreasure, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.5f);
        }
        else if (rectangle.Y + (screenMargin + arrowSize) > _displayWindow.WindowRectangle.Height)
        {
            SpriteEffects spriteEffects = SpriteEffects.FlipVertically;
            spriteBatch.Draw(_texArrowUp, bottomEdgePosition, null, Color.White, 0.0f, Vector2.Zero, 1.0f, spriteEffects, 0.0f);
            spriteBatch.DrawString(_font, StringTable.Get(2071849260), bottomEdgePosition - new Vector2(0f, 32f), _colorTreasure, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.5f);
        }

        return retVal;
    }


    /// <summary>
    /// Builds one colour per tile, using row-major index j*width+i, which matches the row order
    /// Texture2D.SetData expects. The tile lists are only appended to, so this expects to run once
    /// per screen, as LoadContent does.
    /// </summary>
    private Texture2D CompileMapImage(GraphicsDevice graphicsDevice, ContentManager contentManager)
    {
        int width = GameDataStorage.BinaryState.width;
        int height = GameDataStorage.BinaryState.height;
        int num = width * height;

        int num5 = 0;

        // Fill the 2D array with 'world' colors
        Color[] array = new Color[num];
        // Both loops skip the outermost row and column, so those texels keep the default all-zero
        // Color.
        for (int i = 1; i < width - 1; i++)
        {
            for (int j = 1; j < height - 1; j++)
            {
                if (GameDataStorage.BinaryState.tiles[i][j].GetMaterial() != BlockFlag.Mer)
                {
                    ++num5;
                }

                // Priority of the colours: a clear area gets the wall colour, a filled slot gets a
                // palette or door colour, and anything else gets the warm palette colour for its
                // GetMinValue.
                if (_engine.IsAreaClear(i, j, _revealRadius))
                {
                    array[j * width + i] = _colorWall;
                }
                else
                {
                    BlockType appearing = GameDataStorage.BinaryState.tiles[i][j].GetSlot();
                    if (appearing != BlockType.None)
                    {
                        if (DungeonLevelManager.IsEarthTile(GameDataStorage.BinaryState.tiles[i][j].GetSlot()))
                        {
                            // Earth slots pick their colour from _colorGeodBorder by slot value
                            // minus 102; e.g. slot 105 uses entry 3.
                            array[j * width + i] = _colorGeodBorder[(int)GameDataStorage.BinaryState.tiles[i][j].GetSlot() - 102];
                        }
                        else
                        {
                            array[j * width + i] = _colorDoor;
                        }
                    }
                    else
                    {
                        BlockFlag emplacement = GameDataStorage.BinaryState.tiles[i][j].GetMaterial();
                        int num2 = GameDataStorage.BinaryState.tiles[i][j].GetMinValue();
                        array[j * width + i] = GameTuning.PaletteWarm[num2];
                        // Trou and Cryps tiles are brightened by 60 per channel. In an unchecked
                        // context the byte cast keeps the low 8 bits, so 200 + 60 = 260 becomes 4.
                        if (emplacement == BlockFlag.Trou || emplacement == BlockFlag.Cryps)
                        {
                            byte plus = 60;
                            array[j * width + i].R = (byte)((int)GameTuning.PaletteWarm[num2].R + plus);
                            array[j * width + i].G = (byte)((int)GameTuning.PaletteWarm[num2].G + plus);
                            array[j * width + i].B = (byte)((int)GameTuning.PaletteWarm[num2].B + plus);
                        }

                        // Only tiles reaching this branch (not clear, empty slot) and on sheet row
                        // 1 become treasure markers. These are the same row-1 tiles
                        // UpdatePlayerPosition accepts.
                        if (GameDataStorage.BinaryState.tiles[i][j].GetSheetRow() == 1)
                        {
                            _listTreasureTiles.Add(DungeonLevelManager.ToWorldPosition(new Point(i, j)));
                        }
                    }
                }

                // Door markers are collected for sheet rows 10 to 12 regardless of the clear test
                // above.
                if (GameDataStorage.BinaryState.tiles[i][j].GetSheetRow() >= 10 && GameDataStorage.BinaryState.tiles[i][j].GetSheetRow() <= 12)
                {
                    _listDoorTiles.Add(DungeonLevelManager.ToWorldPosition(new Point(i, j)));
                }
            }
        }
        // After the loop, the texel at column 1, row 1 is always set to the wall colour.
        array[width + 1] = _colorWall;

        Texture2D levelTexture = new Texture2D(graphicsDevice, width, height);
        levelTexture.SetData(array);
        return levelTexture;
    }


    /// <summary>
    /// Order matters here. The display window is created and centred on the cursor first, InitMap
    /// sets the portal, and then the map texture and tile lists are built. The textures Draw uses
    /// are loaded after that.
    /// </summary>
    public override void LoadContent()
    {
        base.LoadContent();

        if (this._content == null)
        {
            // The content manager is created only on the first load and is reused afterwards.
            this._content = new PlaceholderContentManager(this.ScreenManager.Game.Services, StringTable.Get(2071798521));
        }

        this._font = this._content.Load<SpriteFont>(StringTable.Get(2071794135));
        this._fontSmall = this._content.Load<SpriteFont>(StringTable.Get(2071794161));
        this._fontBig = this._content.Load<SpriteFont>(StringTable.Get(2071792861));

        this._displayWindow = new DisplayWindow(this.ScreenManager.GraphicsDevice.Viewport, GameTuning.SpeedSteps, 1, new Point(this.ScreenManager.GraphicsDevice.Viewport.Width, this.ScreenManager.GraphicsDevice.Viewport.Height), Point.Zero, false, this.ScreenManager.GraphicsDevice.Viewport.Width, this.ScreenManager.GraphicsDevice.Viewport.Height, 0f, 0f);
        this._displayWindow.AutoCenter(GetCursorPosition().X, GetCursorPosition().Y);

        this._sampler.Filter = TextureFilter.Point;
        this._sampler.AddressU = TextureAddressMode.Clamp;
        this._sampler.AddressV = TextureAddressMode.Clamp;

        InitMap();

        this._texMap = CompileMapImage(this.ScreenManager.GraphicsDevice, this._content);

        this._texScroll = this._content.Load<Texture2D>(StringTable.Get(2071850875));
        this._texHelpPopup = this._content.Load<Texture2D>(StringTable.Get(2071850652));
        this._texMoon = this._content.Load<Texture2D>(StringTable.Get(2071850674));
        this._texSky = this._content.Load<Texture2D>(StringTable.Get(2071850699));
        this._texPopupBox = this._content.Load<Texture2D>(StringTable.Get(2071850723));
        this._texPlayer = this._content.Load<Texture2D>(StringTable.Get(2071850545));
        this._texRubisWall = this._content.Load<Texture2D>(StringTable.Get(2071850576));
        this._texPortal = this._content.Load<Texture2D>(StringTable.Get(2071850603));

        // These hint textures are resolved through the session state's per-asset hint lookup, not
        // through StringTable.
        this._texPopupApple = this._content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.ButtonX));
        this._texPopupStone = this._content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.KeyEscape));
        this._texPopupLv2 = this._content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.ButtonB));
        this._texPopupEndBattle = this._content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.KeyEnter));
        this._texPopupSell = this._content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.RightStick));
        this._texPopupReview = this._content.Load<Texture2D>(ServiceLocator.GetSessionState().GetHint(AssetId.ButtonA));

        this._texArrowRight = this._content.Load<Texture2D>(StringTable.Get(2071849351));
        this._texArrowUp = this._content.Load<Texture2D>(StringTable.Get(2071849434));

        // The Lv5 and Lv4 popups are needed only by DrawPressButtonBox, which runs only in help
        // mode.
        if (_withHelp)
        {
            this._texPopupLv5 = this._content.Load<Texture2D>(StringTable.Get(2071849456));
            this._texPopupLv4 = this._content.Load<Texture2D>(StringTable.Get(2071849225));
        }

        if (_withHelp)
        {
            HelpPagesScreen.ShowPortalHelp(this.ScreenManager, this.ControllingPlayer, _hunter);
        }
        // In help mode, with 5 or more used inventory slots, the selling help is also opened on
        // top of the portal help.
        if (_withHelp && _hunter.GetInventory().GetUsedCount() >= 5)
        {
            HelpPagesScreen.OpenHelpScreen(this.ScreenManager, this.ControllingPlayer, _hunter, TreasureHunt.EHelpMode.SellBagContent);
        }
    }

    /// <summary>
    /// Takes the first unset garden marker and turns it into the world-space centre of its tile:
    /// (x+0.5)*TileSize. Example: marker (3,7) with a TileSize of 32 gives (112, 240). With no
    /// unset marker (-1), _portalPosition stays Zero.
    /// </summary>
    private void InitMap()
    {
        if (GardenLevel.GetFirstUnsetIndex() != -1)
        {
            Point point = GardenLevel.GetMarkers()[GardenLevel.GetFirstUnsetIndex()];
            _portalPosition = new Point((int)(((float)point.X + 0.5f) * DungeonLevelManager.TileSize), (int)(((float)point.Y + 0.5f) * DungeonLevelManager.TileSize));
        }
    }


    public override void UnloadContent()
    {
        base.UnloadContent();
        this._content.Unload();
    }

    /// <summary>
    /// No per-frame work of its own; cursor motion happens in HandleInput.
    /// </summary>
    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
    }

    public override void HandleInput(InputState input)
    {
        base.HandleInput(input);

        if (input == null)
        {
            throw new ArgumentNullException(StringTable.Get(2071793703));
        }
        // ControllingPlayer must have a value, since it indexes the per-player state arrays.
        int num = (int)base.ControllingPlayer.Value;
        KeyboardState keyboardState = input.CurrentKeyboardStates[num];
        GamePadState gamePadState = input.CurrentGamePadStates[num];

        PlayerIndex playerIndex;

        // While tutorialExited is raised and the confirm check passes, the rest of the input is
        // skipped for this frame, including saving the last states.
        if (HelpPagesScreen.tutorialExited && HelpPagesScreen.IsConfirmPressed(keyboardState, gamePadState, KeyMappings.PrimaryKeys[6]))
        {
            return;
        }

        // Exits on the menu-cancel action, or on the release edge of key slot 6: down last frame,
        // up now.
        if (input.IsMenuCancel(base.ControllingPlayer, out playerIndex) || this._lastKeyboardState.IsKeyDown(KeyMappings.PrimaryKeys[6]) && keyboardState.IsKeyUp(KeyMappings.PrimaryKeys[6]))
        {
            base.ExitScreen();
            return;
        }


        // Zooms in on the press edge of the left shoulder button or key slot 15.
        if ((gamePadState.IsButtonDown(Buttons.LeftShoulder) && this._lastGamePadState.IsButtonUp(Buttons.LeftShoulder)) ||
            (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[15]) && this._lastKeyboardState.IsKeyUp(KeyMappings.PrimaryKeys[15])))
        {
            // Zoom in
            this._displayWindow.ZoomIn();
        }

        GamePadButtons buttons = gamePadState.Buttons;
        // Tries to place the portal on the press edge of the X button or key slot 5.
        if ((buttons.X == ButtonState.Pressed && this._lastGamePadState.Buttons.X == ButtonState.Released) ||
            (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[5]) && this._lastKeyboardState.IsKeyUp(KeyMappings.PrimaryKeys[5])))
        {
            // Place the portal
            PlacePortal();
        }

        float num2 = gamePadState.ThumbSticks.Left.X;
        // Stick Y is negated because stick up is positive, while map rows grow downward.
        float num3 = -gamePadState.ThumbSticks.Left.Y;

        // Held keys override the stick with full deflection. Where both keys of an axis are held,
        // the later check wins: slot 3 over slot 2 and slot 1 over slot 0.
        if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[2]))
        {
            num2 = -1f;
        }
        if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[3]))
        {
            num2 = 1f;
        }
        if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[0]))
        {
            num3 = -1f;
        }
        if (keyboardState.IsKeyDown(KeyMappings.PrimaryKeys[1]))
        {
            num3 = 1f;
        }

        // Step per call is 10 on a gamepad and 5 on a keyboard, divided by the zoom. Example:
        // keyboard at zoom 4 moves 1.25 texels per call, so the cursor speed on screen stays the
        // same at every zoom.
        float num4 = 10f;
        if (InputState.ms_usingKeyboard)
        {
            num4 = 5f;
        }
        float num5 = num4 / this._displayWindow.ZoomValues[this._displayWindow.ZoomIndex];

        Vector2 vector = this.GetCursorPosition() + new Vector2(num5 * num2, num5 * num3);
        // Clamped to 0..texture size on both axes, so the cursor can sit one past the last texel
        // but never outside the map.
        if (vector.X < 0f)
        {
            vector.X = 0f;
        }
        if (vector.X > (float)this._texMap.Width)
        {
            vector.X = (float)this._texMap.Width;
        }
        if (vector.Y < 0f)
        {
            vector.Y = 0f;
        }
        if (vector.Y > (float)this._texMap.Height)
        {
            vector.Y = (float)this._texMap.Height;
        }
        this.SetCursorPosition(vector);
        // The window is recentred every frame, even without movement, so zoom changes take effect
        // around the cursor.
        this._displayWindow.AutoCenter(this.GetCursorPosition().X, this.GetCursorPosition().Y);

        this._lastGamePadState = gamePadState;
        this._lastKeyboardState = keyboardState;
    }

    public override void Draw(GameTime gameTime)
    {
        this.ScreenManager.GraphicsDevice.Clear(ClearOptions.Target, this._colorBackground, 0f, 0);

        float zoomValue = this._displayWindow.ZoomValues[this._displayWindow.ZoomIndex];
        // Scroll is in screen pixels. Dividing by the zoom gives the first visible texel, and the
        // remainder gives the sub-texel shift. Example: zoom 4 and scroll X 1002 give texel 250
        // with offset 2.
        int scrollTileX = (int)(this._displayWindow.Scroll.X / zoomValue);
        int scrollTileY = (int)(this._displayWindow.Scroll.Y / zoomValue);
        int offsetTileX = (int)this._displayWindow.Scroll.X % (int)zoomValue;
        int offsetTileY = (int)this._displayWindow.Scroll.Y % (int)zoomValue;
        // The source slice covers 1280/zoom by 720/zoom texels, e.g. 320 by 180 at zoom 4.
        Rectangle rectangle = new Rectangle(scrollTileX, scrollTileY, (int)(1280f / zoomValue), (int)(720f / zoomValue));

        SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
        spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend);
        // Assigned after Begin; in Immediate mode Begin has already applied its own states, so
        // this point sampler is the one used for the map.
        this.ScreenManager.GraphicsDevice.SamplerStates[0] = this._sampler;

        // Draw the map with entities
        Vector2 levelPosition = new Vector2(-(float)zoomValue / 2f - (float)offsetTileX, -(float)zoomValue / 2f - (float)offsetTileY);
        spriteBatch.Draw(this._texMap, levelPosition, new Rectangle?(rectangle), Color.White, 0.0f, Vector2.Zero, zoomValue, SpriteEffects.None, 1f);
        DrawMapWithEntities(spriteBatch);
        // Layering follows call order: the map first, then door walls, the gate, treasure markers
        // and the chest, then the pulsing hunter and the portal on top.
        DrawEntity(spriteBatch, this._texMoon, _hunter.GetCurrentScene().GetLeftGate().WorldPosition, false);
        foreach (Point current in this._listTreasureTiles)
        {
            DrawEntity(spriteBatch, this._texSky, current, false);
        }

        DrawEntity(spriteBatch, this._texSky, _hunter.GetCurrentScene().GetLeftGate().OwnerChest().WorldPosition, false);
        DrawEntity(spriteBatch, this._texPlayer, _hunter.WorldPosition, true);
        Vector2 vector3, vector4;
        // The portal is drawn only when InitMap found an unset marker. DrawArrowEntity returns the
        // sprite corner, and its label is placed at _XPOffset from it.
        if (_portalPosition != Point.Zero)
        {
            if (GardenLevel.GetFirstUnsetIndex() < 4)
            {
                vector3 = DrawArrowEntity(spriteBatch, this._texPortal, _portalPosition, true);
                spriteBatch.DrawString(this._font, StringTable.Get(2071849260), vector3 + this._XPOffset, this._colorTreasure, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.5f);
            }
            else
            {
                vector4 = DrawArrowEntity(spriteBatch, this._texPortal, _portalPosition, true);
                spriteBatch.DrawString(this._font, StringTable.Get(2071849260), vector4 + this._XPOffset, this._colorTreasure, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.5f);
            }
        }

        // Help mode shows the help overlay and the placement popup; otherwise the scroll overlay
        // and the other title are shown.
        if (_withHelp)
        {
            spriteBatch.Draw(
                this._texHelpPopup,
                new Rectangle(0, 0, this.ScreenManager.GraphicsDevice.Viewport.Width, this.ScreenManager.GraphicsDevice.Viewport.Height),
                Color.White);
            
            spriteBatch.DrawString(this._fontBig, StringTable.Get(2071849305),
                this._measureTreasure, _colorTreasure, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.5f);

            // 'Press' popup
            bool withPressButton = this.DrawPressButtonBox(spriteBatch, (int)zoomValue);
            if (withPressButton)
            {
                spriteBatch.Draw(
                    this._texPopupApple,
                    new Rectangle(this._boxPosition.X + this._paperPosOffsetX + this._popupEndBattleOffset,
                    this._boxPosition.Y + this._paperPosOffsetY + this._XpBarPosOffsetX,
                    this._texPopupEndBattle.Width,
                    this._texPopupEndBattle.Height),
                    Color.White);
                
                spriteBatch.DrawString(this._font, StringTable.Get(2071829341), new Vector2((float)(this._boxPosition.X + this._paperPosOffsetX), (float)(this._boxPosition.Y + this._paperPosOffsetY)), Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            }
            else
            {
                spriteBatch.Draw(
                    this._texSky,
                    new Rectangle(this._boxPosition.X + this._paperPosOffsetX + this._XpBarPosOffsetY,
                    this._boxPosition.Y + this._paperPosOffsetY + this._ArrowBarPosOffsetY,
                    this._texSky.Width,
                    this._texSky.Height),
                    Color.White);

                spriteBatch.DrawString(this._font, StringTable.Get(2071849281), new Vector2((float)(this._boxPosition.X + this._paperPosOffsetX), (float)(this._boxPosition.Y + this._paperPosOffsetY)), Color.White, 0.0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);
            }
        }
        else
        {
            spriteBatch.Draw(
                this._texScroll,
                new Rectangle(0, 0, this.ScreenManager.GraphicsDevice.Viewport.Width, this.ScreenManager.GraphicsDevice.Viewport.Height),
                Color.White);

            spriteBatch.DrawString(this._fontBig, StringTable.Get(2071849327),
                    this._measureTreasure, _colorTreasureMissing, 0f, Vector2.Zero, 1f, SpriteEffects.None, 0.5f);
        }

        // Zoom level
        spriteBatch.Draw(
            this._texPopupSell,
            new Rectangle((int)this._xpBarPosition.X + this._ArrowBarPosOffsetX, (int)this._xpBarPosition.Y + this._zoomIconOffsetY, this._texPopupSell.Width, this._texPopupSell.Height),
            Color.White);

        // The zoom label is built by appending the current zoom value to a table string.
        spriteBatch.DrawString(
            this._fontSmall,
            StringTable.Get(2071849119) + zoomValue,
            this._xpBarPosition,
            Color.White, 0f, Vector2.Zero, 1.0f, SpriteEffects.None, 0.5f);

        spriteBatch.End();

        base.Draw(gameTime);

        // While the screen is still transitioning, the back buffer is faded by an amount derived
        // from TransitionAlpha.
        if (base.TransitionPosition > 0f)
        {
            base.ScreenManager.FadeBackBufferToBlack(255 - base.TransitionAlpha);
        }
    }
}
