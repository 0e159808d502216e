/*
 * Draws an animated backdrop in layers: a static back texture, four sprites that drift and bounce
 * inside a 1280x720 area, a grid of spinning bubbles that rise and wrap, and a fore texture on
 * top. LoadContent must run first, because it loads the textures and builds the bubble arrays that
 * Update and Draw read by the same bubble index. Update moves every box but turns and raises only
 * the bubbles marked active. Draw reads that state each frame and shades every sprite by the
 * screen's transition alpha.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Base;
using System.Reflection;

sealed class AnimatedBackgroundScreen : BaseBackgroundScreen
{

    // vars
    Texture2D _bgBackGroundForeTexture, _bubbleTexture;
    
    /// <summary>
    /// One looping rotation animation per bubble, indexed like _positions and _pos.
    /// </summary>
    AnimationFloat[] _rotations;
    /// <summary>
    /// Clear colour; Draw scales it by the transition alpha, so the clear darkens toward black
    /// while the screen fades.
    /// </summary>
    Color _tintColour = new Color(15, 14, 12 );
    Color _colour = Color.Black;

    Random _rand = new Random();

    Vector2 _screenCentre = new Vector2(640f,360f);

    /// <summary>
    /// Start positions of the four boxes; each pairs by index with _boxVelocities, so both arrays
    /// must keep the same length.
    /// </summary>
    Vector2[] _boxPositions = new Vector2[] { new Vector2(400f,400f), new Vector2(600f,200f), new Vector2(800f,600f), new Vector2(100f,100f) };
    /// <summary>
    /// Movement in pixels per update; the edge checks in Update change only the signs, never the
    /// sizes.
    /// </summary>
    Vector2[] _boxVelocities = new Vector2[] { new Vector2(1.5f,2f), new Vector2(-2f,1.1f), new Vector2(-2.1f, -2f), new Vector2(1.7f,1f) };


    /// <summary>
    /// Bubble grid size; 22 x 16 gives 352 bubble slots.
    /// </summary>
    int _bubblesWide = 22, _bubblesHigh = 16;
    int _bubbleCount;
    /// <summary>
    /// Random.Next excludes its upper bound, so each rotation period falls in [10000, 20000). Each
    /// bubble's jitter falls in [-50, 50) on each axis, around a 50-pixel grid step.
    /// </summary>
    int _minRotationTime = 10000, _maxRotationTime = 20000, _jitter = 50, _spacing = 50;

    Texture2D _texBoxTop;
    /// <summary>
    /// Added to every bubble's start, shifting the whole grid right and up.
    /// </summary>
    Vector2 _positionOffset = new Vector2(100, -100);

    // functions
    public override void LoadContent()
    {
        base.LoadContent();

        // Falls back to a new content manager rooted at "Content" when none is set, so the loads
        // below have a manager to read from.
        if (content == null) content = new PlaceholderContentManager(ScreenManager.Game.Services, "Content");

        backgroundTexture = content.Load<Texture2D>("Background/tex_Background_PutBack");
        _bgBackGroundForeTexture = content.Load<Texture2D>("Background/tex_Background_PutBackFore");
        _texBoxTop = content.Load<Texture2D>("Background/tex_Background_BoxForeTop");
        _bubbleTexture = content.Load<Texture2D>("Background/tex_Background_Bubble");

        _bubbleCount = _bubblesWide * _bubblesHigh;

        _rotations = new AnimationFloat[_bubbleCount];
        _positions = new Vector2[_bubbleCount];
        _pos = new bool[_bubbleCount];

        for (int i = 0; i < _bubblesWide; i++)
        {
            for (int j = 0; j < _bubblesHigh; j++)
            {
                // Row-major index for column i, row j; e.g. i=3, j=2 gives 2*22+3 = 47.
                int x = j * _bubblesWide + i;

                // Next(0, 3) returns 0, 1 or 2, so about one bubble in three is active; inactive
                // bubbles keep their slot but are never updated or drawn.
                if (_rand.Next(0, 3) == 0)
                    _pos[x] = true;
                else
                    _pos[x] = false;

                // Odd indexes turn toward +2π and even indexes toward -2π, so neighbours in a row
                // spin in opposite directions.
                if (x % 2 != 0)
                    _rotations[x] = new AnimationFloat(0, MathHelper.TwoPi, _rand.Next(_minRotationTime, _maxRotationTime));
                else
                    _rotations[x] = new AnimationFloat(0, -MathHelper.TwoPi, _rand.Next(_minRotationTime, _maxRotationTime));

                _rotations[x].PlayingMode = Animation.PlayMode.LOOP;
                _rotations[x].InterpolationType = Animation.Interpolation.LINEAR;
                _rotations[x].Play();

                // Example: column 0, row 0 ends with X in [50, 150) and Y in [-150, -50) after the
                // offset, so the top rows start above the visible area.
                _positions[x] = new Vector2((float)(i * _spacing + _rand.Next(-_jitter, _jitter)),
                                                (float)(j * _spacing + _rand.Next(-_jitter, _jitter))) + _positionOffset;
            }
        }

    }

    public override void UnloadContent()
    {
        base.UnloadContent();
        this.content.Unload();
    }

    public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
    {
        // Passes false in place of coveredByOtherScreen, so the base update never receives the
        // covered state.
        base.Update(gameTime, otherScreenHasFocus, false);

        for (int i = 0; i < _bubbleCount; i++)
        {
            if (_pos[i] == true)
            {
                _rotations[i].update(gameTime.ElapsedGameTime.Milliseconds);
                float rise = 1f; // fly up at a given speed
                _positions[i].Y -= rise;
                // A bubble that rises above -100 is moved to 820, below the 720-pixel height, so
                // it comes back up from the bottom.
                if (_positions[i].Y < -100)
                    _positions[i].Y = 820;

            }
        }

        // bounce the boxes off the screen edges
        for (int i = 0; i < _boxPositions.Length; i++)
        {
            // Math.Abs sets the sign instead of negating it, so a box already past an edge keeps
            // heading inward rather than flipping back and forth each update.
            if (_boxPositions[i].X <= 0)
                _boxVelocities[i] = new Vector2(Math.Abs(_boxVelocities[i].X), _boxVelocities[i].Y);
            if (_boxPositions[i].X >= 1280)
                _boxVelocities[i] = new Vector2(-Math.Abs(_boxVelocities[i].X), _boxVelocities[i].Y);

            if (_boxPositions[i].Y <= 0)
                _boxVelocities[i] = new Vector2(_boxVelocities[i].X, Math.Abs(_boxVelocities[i].Y));
            if (_boxPositions[i].Y >= 720)
                _boxVelocities[i] = new Vector2(_boxVelocities[i].X, -Math.Abs(_boxVelocities[i].Y));

            _boxPositions[i] = _boxPositions[i] + _boxVelocities[i];


        }


    
    }

    /// <summary>
    /// Bubble positions, set in LoadContent and raised by Update; _pos marks which slots are
    /// active.
    /// </summary>
    Vector2[] _positions;
    bool[] _pos;

    
    public override void Draw(GameTime gameTime)
    {
        SmartSpriteBatch spriteBatch = ScreenManager.SpriteBatch;
        
        byte fade = TransitionAlpha;

        // All three channels take the transition alpha, giving a grey that shades every sprite
        // evenly as the screen fades.
        _colour.R = fade;
        _colour.G = fade;
        _colour.B = fade;

        spriteBatch.Begin();

        ScreenManager.GraphicsDevice.Clear(_tintColour * (fade / 255f));

        // Position and origin are both the screen centre, so the texture's top-left corner lands
        // at (0, 0).
        spriteBatch.ScaledDraw(backgroundTexture, Vector2.Zero + _screenCentre, null, _colour, 0,
            _screenCentre, Vector2.One, SpriteEffects.None, 0);

        for (int i = 0; i < _boxPositions.Length; i++)
        {
            spriteBatch.ScaledDraw(_texBoxTop, _boxPositions[i], null, _colour, 0,
                new Vector2(_texBoxTop.Width * 0.5f, _texBoxTop.Height * 0.5f), Vector2.One, SpriteEffects.None, 0);
        }

        // _rotations.Length equals _bubbleCount once LoadContent has run.
        for (int i = 0; i < _rotations.Length; i++)
        {
            if (_pos[i] == true)
            {
                spriteBatch.ScaledDraw(_bubbleTexture, _positions[i], null, _colour,
                                    _rotations[i].GetCurrentValue(), new Vector2(_bubbleTexture.Width * 0.5f, _bubbleTexture.Height * 0.5f), Vector2.One, SpriteEffects.None, 0);

            }
        }
        // Drawn after the boxes and bubbles so this layer covers them.
        spriteBatch.ScaledDraw(_bgBackGroundForeTexture, Vector2.Zero, null, _colour, 0,
            Vector2.Zero, Vector2.One, SpriteEffects.None, 0);

        DrawVersionNumber(spriteBatch, Assembly.GetExecutingAssembly(), new Vector2(710f, 590f), new Color(86, 55, 95), new Color(45, 27, 57), 0.7f );



        spriteBatch.End();
    }
}
