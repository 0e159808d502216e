/*
 * Chaser group that forwards progress and selection to each current movable. It can also give all
 * of them animations from one texture updater and attach them to a parent. Create builds the
 * group, runs Initialize, then applies the static texture updater, so the movables start with that
 * animation. AllocateItem takes new movables from the pool loader, keyed by tile kind.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

/// <summary>
/// Class defining the chaser
/// </summary>
public sealed class TexturedChaserGroup : IChaser, ISelectionProvider, IProgressControl
{
    private ContentManager m_content;
    private ClusterSet m_clusterSet;
    private string m_chaserSound;
    private string m_chaserFootStep;
    private Collider m_collider;
    private GamePoolLoader m_poolLoader;
    private TileKind m_tileKind;


    /// <summary>
    /// Protected, so outside code must go through Create.
    /// </summary>
    protected TexturedChaserGroup(ContentManager content, IPositionUpdater positionUpdater, int nbElementWidth, int nbElementHeight, ITextureUpdater textureUpdater, string chaserSound, string chaserFootStep, ClusterSet clusterSet, Collider collider, GamePoolLoader poolLoader, TileKind tileKind)
        : base(content, positionUpdater, nbElementWidth, nbElementHeight, textureUpdater)
	{
		this.m_content = content;

        this.m_chaserSound = chaserSound;
        this.m_chaserFootStep = chaserFootStep;

        this.m_clusterSet = clusterSet;

        this.m_collider = collider;

		this.m_poolLoader = poolLoader;

        this.m_tileKind = tileKind;
    }

	public static TexturedChaserGroup Create(ContentManager content, IPositionUpdater positionUpdater, int nbElementWidth, int nbElementHeight, ITextureUpdater textureUpdater, string chaserSound, string chaserFootStep, ClusterSet clusterSet, Collider collider, GamePoolLoader poolLoader, TileKind tileKind, ITextureUpdater staticTextureUpdater)
	{
		TexturedChaserGroup chaser = new TexturedChaserGroup(content, positionUpdater, nbElementWidth, nbElementHeight, textureUpdater, chaserSound, chaserFootStep, clusterSet, collider, poolLoader, tileKind);
		chaser.Initialize();
		// Runs after Initialize, so the updater is applied to the movables present when creation
		// ends.
		chaser.SetTextureUpdater(staticTextureUpdater);
		return chaser;
	}

	public void SetTextureUpdater(ITextureUpdater textureUpdater)
	{
	    uint actualCount = (uint) this.m_chaserInfoArray.Length;
        for (uint i = 0; i < actualCount; i++)
        {
            // Each current movable must be an AnimatedPlatform2, or the cast throws.
            AnimatedPlatform2 movable = (AnimatedPlatform2) (ISelectionProvider) this.m_chaserInfoArray[i].CurrentMovable;
			// Each movable gets its own sprite, but every sprite wraps the same texture updater.
			movable.SetAnimation(new TextureUpdaterSprite(textureUpdater));
        }
	}

	public override Movable AllocateItem()
	{
	    // The tile kind's integer value is the pool key, and the result is cast to Movable.
	    Movable spawns = (Movable) this.m_poolLoader.GetLockObject((int) this.m_tileKind);
		return spawns;
	}
    
    public void Progress(int value)
   	{
        // An empty array makes this a no-op. Each movable must implement IProgressControl, or the
        // cast throws.
        uint actualCount = (uint) this.m_chaserInfoArray.Length;
        for (uint i = 0; i < actualCount; i++)
        {
            IProgressControl movable = (IProgressControl) this.m_chaserInfoArray[i].CurrentMovable;
            movable.Progress(value);
        }
	}
    
   	public float Progress()
    {
        // Always returns 0, because the group keeps no progress of its own.
        return 0;
    }
    
    public void Selection(int value)
    {
        uint actualCount = (uint) this.m_chaserInfoArray.Length;
        for (uint i = 0; i < actualCount; i++)
        {
            // Each current movable must implement ISelectionProvider, or the cast throws.
            ISelectionProvider movable = (ISelectionProvider) this.m_chaserInfoArray[i].CurrentMovable;
            movable.Selection(value);
        }
    }
    
    public TexturedUpdatable Selection()
    {
        // Returns null because the group has no single animation to hand out.
        return null;
    }

	public void AttachToParent(Movable parent)
	{
        uint actualCount = (uint) this.m_chaserInfoArray.Length;
        for (uint i = 0; i < actualCount; i++)
        {
			// Every current movable gets the same parent.
			this.m_chaserInfoArray[i].CurrentMovable.Parent = parent;
        }
	}
}
