/*
 * Slot value that holds an id and a lock item fetched on demand from a pool loader.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

public struct LockSlot : ILookupProvider, Base.IDescriptibleBase
{
	private int m_id;
    private PlatformItem m_item;

    public LockSlot(int id)
    {
        this.m_id = id;
        this.m_item = null;
    }

	public PlatformItem GetItem(GamePoolLoader loader)
	{
		// Caches the fetched item in this struct value only; copies made earlier still hold null.
		this.m_item = (ResourceBonus) loader.GetLockObject(112);
		return this.m_item;
	}

    public PlatformItem GetItem()
	{
		return this.m_item;
	}
    
	public Texture2D GetThumbnail() 
	{
	    return ServiceLocator.GetContentManager().Load<Texture2D>(ResourceBonus.PrimaryTextureName);
	}
	
	public int GetLayer()
	{
		// GetItem() returns the cached item, so GetItem(loader) must run first or this
		// dereferences null.
		return this.GetItem().Layer;
	}

    public int SlotIndex()
	{
		return m_id;
	}	
}
