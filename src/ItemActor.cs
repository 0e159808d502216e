/*
 * Movable item actor that keeps a single-frame animation. Update advances the base and the
 * animation each frame. Draw passes the animation to a temporary-animation helper, and the
 * selection members use it for tinting. Both constructors load the same animation from
 * TextureNames.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public sealed partial class ItemActor : Movable, ISelectionProvider
{
    /// <summary>
    /// Set by LoadAnimation in both constructors and returned by Animation().
    /// </summary>
    private TexturedUpdatable m_animation;

    /// <summary>
    /// `type` indexes DefaultTextureNames, which holds one name, so only a kind whose value is 0 is
    /// in range.
    /// </summary>
    public ItemActor(ContentManager monsterContentManager, ItemKind type)
        : base(monsterContentManager, GetDefaultTextureNames()[(int) type])
    {
        this.LoadAnimation(monsterContentManager);
    }

    public ItemActor(ContentManager monsterContentManager, Texture2D sprites, ItemKind type)
        : base(monsterContentManager, sprites)
    {
		this.LoadAnimation(monsterContentManager);
    }

    public static string[] DefaultTextureNames = new string[1] 
                                                                  {
                                                                     (string) "Image/Coll_Object/07_Shops/01_Common_Shop/DOT_TOKEN/spin_9"
                                                                  };

	public static string[] TextureNames = new string[1] 
	                                                              {
	                                                                 (string) "Image/Box1_Texture"
	                                                              };
	
    private void LoadAnimation(ContentManager monsterContentManager)
    {
        // Always loads the first TextureNames entry, whatever texture the base was given.
        this.Animation(new SingleFrameAnimation(monsterContentManager.Load<Texture2D>(TextureNames[0])));
    }

	public override bool Update(GameTime gameTime) 
	{
		base.Update(gameTime);
		this.Animation().Update(gameTime);
		// Always returns true, whatever base.Update returned.
		return true;
	}

	public override void Draw(SpriteBatch spriteBatch, DisplayWindow window) 
	{
        // The helper gets DrawAnimation as its callback, and that callback runs base.Draw. This
        // lets base drawing happen under the temporary animation.
        SharedUtilities.DrawWithTemporaryAnimation(this, 
									 this.Animation(), 
									 new DrawWindowHandler(this.DrawAnimation), 
									 spriteBatch, 
									 window);

    	base.Draw(spriteBatch, window);
	}
	
    public void DrawAnimation(SpriteBatch spriteBatch, DisplayWindow window)
    {
        base.Draw(spriteBatch, window);
    }

    public void Selection(int value)
    {
        // The selection value picks a palette color, which is set as the animation's tint.
        this.Animation().SetTint(SharedUtilities.GetPaletteColor(value));
    }

    public TexturedUpdatable Selection()
    {
        return this.Animation();
    }

    public TexturedUpdatable Animation()
    {
        return this.m_animation;
    }

    public void Animation(TexturedUpdatable value)
    {
        this.m_animation = value;
    }

    public static string[] GetDefaultTextureNames()
    {
        return DefaultTextureNames;
    }
}
