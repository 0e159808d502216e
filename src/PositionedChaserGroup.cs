/*
 * Chaser group that stores its creation settings and forwards progress, selection and position to
 * each current movable in m_chaserInfoArray. Instances come from Create, which runs the
 * constructor and then Initialize. AllocateItem takes new movables from the pool loader, keyed by
 * tile kind.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public sealed class PositionedChaserGroup : PlatformBase.IChaser, ISelectionProvider, IProgressControl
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
    protected PositionedChaserGroup(ContentManager content, IPositionUpdater positionUpdater, int nbElementWidth, int nbElementHeight, ITextureUpdater textureUpdater, string chaserSound, string chaserFootStep, ClusterSet clusterSet, Collider collider, GamePoolLoader poolLoader, TileKind tileKind)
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

	public static PositionedChaserGroup Create(ContentManager content, IPositionUpdater positionUpdater, int nbElementWidth, int nbElementHeight, ITextureUpdater textureUpdater, string chaserSound, string chaserFootStep, ClusterSet clusterSet, Collider collider, GamePoolLoader poolLoader, TileKind tileKind)
	{
        PositionedChaserGroup chaser = new PositionedChaserGroup(content, positionUpdater, nbElementWidth, nbElementHeight, textureUpdater, chaserSound, chaserFootStep, clusterSet, collider, poolLoader, tileKind);
		// Initialize runs before the group is returned, so callers get a group that has already
		// been initialized.
		chaser.Initialize();
		return chaser;
	}

	public override Movable AllocateItem()
	{
	    // The tile kind's integer value is the pool key, and the result is cast to Movable.
	    Movable spawns = (Movable) this.m_poolLoader.GetLockObject((int) this.m_tileKind);
		return spawns;
	}
    
    public void Progress(int value)
   	{
        // The length is read once, and an empty array makes this a no-op. Each movable must
        // implement IProgressControl, or the cast throws.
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
    
	public void SetPosition(Vector2 newPosition)
	{
        uint actualCount = (uint) this.m_chaserInfoArray.Length;
        for (uint i = 0; i < actualCount; i++)
        {
			// Every movable's parent gets the same position. Movables that share a parent set it
			// to that same value more than once.
			this.m_chaserInfoArray[i].CurrentMovable.Parent.LocalPosition = newPosition;
        }
	}
}
