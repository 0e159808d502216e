/*
 * Holds an inventory split into nine typed slots, each with its own array and per-slot count, all
 * sharing one capacity that limits how many items they hold together. Items are added at the end
 * of their slot and removed by shifting later entries down. The used count that the adds check
 * against capacity is a running total minus a reserved count. Slots are also exposed as one flat
 * index, where each slot's items follow all items of lower SlotType values; the added event, the
 * global-index removers and GetItemAt rely on it. Bulk methods clear, refill, merge or spawn
 * items, and BinaryWrite and BinaryRead save and restore the state in a fixed order.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

public sealed class ItemContainer : Base.IBinaryWritable
{
	/// <summary>
	/// Written as the first int of each save; BinaryRead reads it and discards it.
	/// </summary>
	private static int serializationVersion = 0;

	/// <summary>
	/// Capacity shared by all slots; the sized constructor makes every item array this long and
	/// BinaryRead reallocates them to the value it reads, while SetCapacity alone leaves the arrays
	/// as they are.
	/// </summary>
	private int size;
	/// <summary>
	/// Item count per slot, indexed by (int)SlotType; twelve entries are allocated and saved, of
	/// which this class reads nine. As bytes, each count holds 0 to 255.
	/// </summary>
	private byte[] slotIndices;
	/// <summary>
	/// Running total of items, moved in step with each slot count by IncrementCount, DecrementCount
	/// and ApplyPendingChanges.
	/// </summary>
	private int itemArraySize;
	/// <summary>
	/// Amount subtracted from the total in GetUsedCount; it is set only through SetReservedCount
	/// and BinaryRead. For example, total 12 and reserved 3 give a used count of 9.
	/// </summary>
	private int itemArrayOffset;

	private UpgradeItem[] traits;
	private StatItem[] effects;
	private AttackController[] cards;
	private AttackController[] reserveCards;
	private ShopItem3[] weapons;
	private ShopItem[] charms;
	private ShopItem2[] armors;
	private ResetGameEntry[] modules;
	private LockSlot[] relics;

	/// <summary>
	/// Each event is invoked with a null sender; itemAdded carries the flat index of the new item,
	/// sourceChanged an ItemEventArgs, the others EventArgs.Empty.
	/// </summary>
	private EventHandler itemAdded;
	private EventHandler itemsChanged;
	private EventHandler cleared;
	private EventHandler sourceChanged;

	/// <summary>
	/// Leaves counts and arrays null, so the instance is usable only after BinaryRead or the
	/// setters fill them in.
	/// </summary>
	public ItemContainer() : base()
	{
	}

	public ItemContainer(int arraySize)
		: base()
	{
		// Every slot array gets the full capacity, since a single slot may hold all the items.
		this.size = arraySize;
		this.slotIndices = new byte[12];
		this.traits = new UpgradeItem[arraySize];
		this.effects = new StatItem[arraySize];
		this.cards = new AttackController[arraySize];
		this.reserveCards = new AttackController[arraySize];
		this.weapons = new ShopItem3[arraySize];
		this.charms = new ShopItem[arraySize];
		this.armors = new ShopItem2[arraySize];
		this.modules = new ResetGameEntry[arraySize];
		this.relics = new LockSlot[arraySize];
	}

	#region Checks
	public bool HasPendingUpdates()
	{
		// Results are combined with |= rather than ||, so each card's and weapon's restore call
		// still runs after one has returned true.
		bool pending = false;
		for (int i = 0; i < this.slotIndices[(int)SlotType.Card]; ++i)
			pending |= this.cards[i].GetSequence().TryRestoreThumbnail();

		for (int i = 0; i < this.slotIndices[(int)SlotType.Weapon]; ++i)
			pending |= this.weapons[i].RestoreThumbnailIfLost();

		return pending;
	}

	public void CollectItemFlags(ref List<int> zoneIndices)
	{
		for (int i = 0; i < this.slotIndices[(int)SlotType.Weapon]; ++i)
		{
			ShopItem3 weapon = this.weapons[i];
			int firstZoneTrait = 10;

			// Trait 5 of the weapon's appearance minus 10 gives the zone index; 13 gives 3, which
			// is added if GetZoneInverted()[3] is true. Values under 10 give negative indices and
			// are skipped. There is no duplicate check, so two weapons of one zone add the index
			// twice.
			int zoneIndex = weapon.GetAppearance().Traits[5] - firstZoneTrait;
			if (zoneIndex >= 0 && DungeonLevelManager.GetZoneInverted()[zoneIndex])
				zoneIndices.Add(zoneIndex);
		}
	}

	public void CollectItemFlags(ref List<GameTuning.ItemFlag> itemFlags)
	{
		for (int i = 0; i < this.slotIndices[(int)SlotType.ReserveCard]; ++i)
		{
			// The cast throws if a reserve card's sequence is not a BuildItem.
			BuildItem build = (BuildItem)this.reserveCards[i].GetSequence();
			AttackKind kind = build.GetAttackKind();
			// The flag value is 56 plus the kind minus 4; a kind with value 6 gives offset 2 and
			// flag value 58. The Contains check keeps each flag in the list once.
			int offset = (int)kind - 4;

			GameTuning.ItemFlag flag = (GameTuning.ItemFlag)(56 + offset);
			if (itemFlags.Contains(flag) == false)
				itemFlags.Add(flag);
		}
	}
	#endregion
	#region BulkOperations
	/// <summary>
	/// Empties every slot, then puts back the active cards, the reserve cards and the modules.
	/// </summary>
	public void ApplyPendingChanges()
	{
		// Kept items are gathered first because the clearing loops overwrite the entries they come
		// from.
		List<AttackController> keptCards = new List<AttackController>();
		List<AttackController> keptReserveCards = new List<AttackController>();
		List<ResetGameEntry> keptModules = new List<ResetGameEntry>();

		for (int i = 0; i < this.slotIndices[(int)SlotType.Trait]; ++i)
			this.traits[i] = default(UpgradeItem);
		// Subtracting each slot's count before zeroing it keeps the total equal to the items still
		// counted.
		this.itemArraySize -= this.slotIndices[(int)SlotType.Trait];
		this.slotIndices[(int)SlotType.Trait] = 0;

		for (int i = 0; i < this.slotIndices[(int)SlotType.Effect]; ++i)
			this.effects[i] = default(StatItem);
		this.itemArraySize -= this.slotIndices[(int)SlotType.Effect];
		this.slotIndices[(int)SlotType.Effect] = 0;

		for (int i = 0; i < this.slotIndices[(int)SlotType.Card]; ++i)
		{
			// Cards whose sequence category is 0 are dropped; these are the cards RenderAll spawns
			// before calling this method.
			if (this.cards[i].GetSequence().GetCategory() != 0)
				keptCards.Add(this.cards[i]);
			this.cards[i] = new AttackController();
		}
		this.itemArraySize -= this.slotIndices[(int)SlotType.Card];
		this.slotIndices[(int)SlotType.Card] = 0;

		for (int i = 0; i < this.slotIndices[(int)SlotType.ReserveCard]; ++i)
		{
			// Every reserve card is kept, whatever its category.
			keptReserveCards.Add(this.reserveCards[i]);
			this.reserveCards[i] = new AttackController();
		}
		this.itemArraySize -= this.slotIndices[(int)SlotType.ReserveCard];
		this.slotIndices[(int)SlotType.ReserveCard] = 0;

		for (int i = 0; i < this.slotIndices[(int)SlotType.Weapon]; ++i)
			this.weapons[i] = default(ShopItem3);
		this.itemArraySize -= this.slotIndices[(int)SlotType.Weapon];
		this.slotIndices[(int)SlotType.Weapon] = 0;

		for (int i = 0; i < this.slotIndices[(int)SlotType.Charm]; ++i)
			this.charms[i] = default(ShopItem);
		this.itemArraySize -= this.slotIndices[(int)SlotType.Charm];
		this.slotIndices[(int)SlotType.Charm] = 0;

		for (int i = 0; i < this.slotIndices[(int)SlotType.Armor]; ++i)
			this.armors[i] = default(ShopItem2);
		this.itemArraySize -= this.slotIndices[(int)SlotType.Armor];
		this.slotIndices[(int)SlotType.Armor] = 0;

		for (int i = 0; i < this.slotIndices[(int)SlotType.Module]; ++i)
		{
			keptModules.Add(this.modules[i]);
			this.modules[i] = default(ResetGameEntry);
		}
		this.itemArraySize -= this.slotIndices[(int)SlotType.Module];
		this.slotIndices[(int)SlotType.Module] = 0;

		for (int i = 0; i < this.slotIndices[(int)SlotType.Relic]; ++i)
			this.relics[i] = default(LockSlot);
		this.itemArraySize -= this.slotIndices[(int)SlotType.Relic];
		this.slotIndices[(int)SlotType.Relic] = 0;

		// Raised once for the emptied state, before the re-adds below each raise their own
		// itemAdded.
		this.RaiseChanged();

		// Re-adding goes through the TryAdd methods, so items come back in their previous order
		// and each passes the capacity check, reserve cards included; the return values are not
		// checked.
		foreach (AttackController card in keptCards)
			this.TryAddCard(card);
		foreach (AttackController card in keptReserveCards)
			this.TryAddCardToReserve(card);
		foreach (ResetGameEntry module in keptModules)
			this.TryAddModule(module);
	}

	/// <summary>
	/// Adds every item of another container to this one.
	/// </summary>
	public void MergeFrom(ItemContainer other)
	{
		// Items are added one by one through the TryAdd methods, so once this container is full
		// the remaining adds return false and the loops carry on; each success raises itemAdded.
		// The source container is not changed.
		for (int i = 0; i < other.GetCounts()[(int)SlotType.Trait]; ++i)
			this.TryAddTrait(other.GetTraits()[i]);
		for (int i = 0; i < other.GetCounts()[(int)SlotType.Effect]; ++i)
			this.TryAddEffect(other.GetEffects()[i]);
		for (int i = 0; i < other.GetCounts()[(int)SlotType.Card]; ++i)
			this.TryAddCard(other.GetCards()[i]);
		for (int i = 0; i < other.GetCounts()[(int)SlotType.ReserveCard]; ++i)
			this.TryAddCardToReserve(other.GetReserveCards()[i]);
		for (int i = 0; i < other.GetCounts()[(int)SlotType.Weapon]; ++i)
			this.TryAddWeapon(other.GetWeapons()[i]);
		for (int i = 0; i < other.GetCounts()[(int)SlotType.Charm]; ++i)
			this.TryAddCharm(other.GetCharms()[i]);
		for (int i = 0; i < other.GetCounts()[(int)SlotType.Armor]; ++i)
			this.TryAddArmor(other.GetArmors()[i]);
		for (int i = 0; i < other.GetCounts()[(int)SlotType.Module]; ++i)
			this.TryAddModule(other.GetModules()[i]);
		for (int i = 0; i < other.GetCounts()[(int)SlotType.Relic]; ++i)
			this.TryAddRelic(other.GetRelics()[i]);

		this.RaiseChanged();
	}

	/// <summary>
	/// Drops the droppable items into the world, then empties the container.
	/// </summary>
	public void RenderAll(SpawnManager spawner, Vector2 position, int count)
	{
		// Only cards with sequence category 0 are spawned, the same ones ApplyPendingChanges
		// drops; traits, effects, reserve cards and modules are never spawned.
		for (int i = 0; i < this.slotIndices[(int)SlotType.Card]; ++i)
		{
			if (this.cards[i].GetSequence().GetCategory() == 0)
				spawner.SpawnRandom((ILookupProvider)this.cards[i].GetSequence(), position, count);
		}
		for (int i = 0; i < this.slotIndices[(int)SlotType.Weapon]; ++i)
			spawner.SpawnRandom(this.weapons[i], position, count);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Charm]; ++i)
			spawner.SpawnRandom(this.charms[i], position, count);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Armor]; ++i)
			spawner.SpawnRandom(this.armors[i], position, count);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Relic]; ++i)
			spawner.SpawnRandom(this.relics[i], position, count);

		// Empties the slots afterwards, keeping only the non-zero-category cards, the reserve
		// cards and the modules.
		this.ApplyPendingChanges();
	}
	#endregion
	#region InventoryMembership
	/// <summary>
	/// Number of items stored in all slots before the given one.
	/// </summary>
	private int GetSlotOffset(SlotType slot)
	{
		// Recurses down to SlotType value 0, adding the count of each lower slot; with count 3 at
		// value 0 and 1 at value 1, the slot with value 2 starts at 4.
		int slotIndex = (int)slot;
		if (slotIndex == 0)
			return 0;

		return this.slotIndices[slotIndex - 1] + this.GetSlotOffset((SlotType)(slotIndex - 1));
	}

	private int GetGlobalIndex(SlotType slot, int countInSlot)
	{
		// Passed the slot's count, this gives the flat index of the slot's last item; offset 4 and
		// count 2 return 5. A count of 0 yields one before the slot's start.
		return countInSlot - 1 + this.GetSlotOffset(slot);
	}

	/// <summary>
	/// Notification system that the player has added something to an inventory. 
	/// </summary>
	private void RaiseItemAdded(SlotType slot)
	{
		// Called after the count has been incremented, so the index sent is that of the item just
		// added.
		if (this.itemAdded != null)
			this.itemAdded(null, new Controls.ItemAddedEventArgs(this.GetGlobalIndex(slot, this.slotIndices[(int)slot])));
	}

	/// <summary>
	/// Notification system that the content of the inventory has changed.
	/// </summary>
	private void RaiseChanged()
	{
		if (this.itemsChanged != null)
			this.itemsChanged(null, EventArgs.Empty);
	}

	public void RaiseCleared()
	{
		if (this.cleared != null)
			this.cleared(null, EventArgs.Empty);
	}

	public void RaiseSourceChanged(ItemContainer source)
	{
		if (this.sourceChanged != null)
			this.sourceChanged(null, new ItemEventArgs(source));
	}

	/// <summary>
	/// Increment the item count for the inserted item's slot. 
	/// </summary>
	private void IncrementCount(SlotType slot)
	{
		// The count rises before RaiseItemAdded so the event reports the new item's index.
		++this.slotIndices[(int)slot];
		++this.itemArraySize;
		this.RaiseItemAdded(slot);
	}

	/// <summary>
	/// Decrement the item count for the extracted item's slot.
	/// </summary>
	private void DecrementCount(SlotType slot)
	{
		--this.slotIndices[(int)slot];
		--this.itemArraySize;
		this.RaiseChanged();
	}
	#endregion
	#region InventoryInsertion
	/// <summary>
	/// Add a new charm to the inventory, if the inventory isn't full.
	/// </summary>
	public bool TryAddCharm(ShopItem itemData)
	{
		// Fullness is decided by the shared used count, not this slot's count, so one slot can
		// take the whole capacity. The charm goes at the first unused index of its slot.
		if (this.GetUsedCount() == this.GetCapacity())
			return false;

		this.charms[this.slotIndices[(int)SlotType.Charm]] = itemData;
		this.IncrementCount(SlotType.Charm);
		return true;
	}

	public bool TryAddCharmOfKind(GemType kind, byte level)
	{
		// The kind is stored as a byte paired with the level.
		return this.TryAddCharm(new ShopItem(new BytePair((byte)kind, level)));
	}

	public void RemoveCharmAt(int itemIndex)
	{
		// Shifts every later entry down one up to the end of the array, keeping the order of the
		// remaining charms; entries past the slot's count move too.
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.charms[i] = this.charms[i + 1];
		this.DecrementCount(SlotType.Charm);
	}

	public void RemoveCharmByGlobalIndex(int globalIndex)
	{
		// Converts the flat index to a slot-local one; with 5 items before the charm slot, flat
		// index 7 removes charms[2].
		this.RemoveCharmAt(globalIndex - this.GetSlotOffset(SlotType.Charm));
	}

	/// <summary>
	/// Add a new piece of armor to the inventory, if the inventory isn't full.
	/// </summary>
	public bool TryAddArmor(ShopItem2 itemData)
	{
		if (this.GetUsedCount() == this.GetCapacity())
			return false;

		this.armors[this.slotIndices[(int)SlotType.Armor]] = itemData;
		this.IncrementCount(SlotType.Armor);
		return true;
	}

	/// <summary>
	/// Same as TryAddCharmOfKind, with the mineral kind stored as a byte.
	/// </summary>
	public bool TryAddArmorOfKind(MineralType kind, byte level)
	{
		return this.TryAddArmor(new ShopItem2(new BytePair((byte)kind, level)));
	}

	public void RemoveArmorAt(int itemIndex)
	{
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.armors[i] = this.armors[i + 1];
		this.DecrementCount(SlotType.Armor);
	}

	public void RemoveArmorByGlobalIndex(int globalIndex)
	{
		this.RemoveArmorAt(globalIndex - this.GetSlotOffset(SlotType.Armor));
	}

	/// <summary>
	/// Add a new weapon to the inventory, if the inventory isn't full.
	/// </summary>
	public bool TryAddWeapon(ShopItem3 itemData)
	{
		if (this.GetUsedCount() == this.GetCapacity())
			return false;

		this.weapons[this.slotIndices[(int)SlotType.Weapon]] = itemData;
		this.IncrementCount(SlotType.Weapon);
		return true;
	}

	public bool TryAddWeaponFromTemplate(AppearanceGenerator template)
	{
		// Wraps the template in a new ShopItem3 before the capacity-checked add.
		return this.TryAddWeapon(new ShopItem3(template));
	}

	public void RemoveWeaponAt(int itemIndex)
	{
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.weapons[i] = this.weapons[i + 1];
		this.DecrementCount(SlotType.Weapon);
	}

	public void RemoveWeaponByGlobalIndex(int globalIndex)
	{
		this.RemoveWeaponAt(globalIndex - this.GetSlotOffset(SlotType.Weapon));
	}

	/// <summary>
	/// Add a new card to the inventory, if the inventory isn't full.
	/// </summary>
	public bool TryAddCard(AttackController itemData)
	{
		if (this.GetUsedCount() == this.GetCapacity())
			return false;

		this.cards[this.slotIndices[(int)SlotType.Card]] = itemData;
		this.IncrementCount(SlotType.Card);
		return true;
	}

	public void RemoveCardAt(int itemIndex)
	{
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.cards[i] = this.cards[i + 1];
		this.DecrementCount(SlotType.Card);
	}

	public void RemoveCardByGlobalIndex(int globalIndex)
	{
		this.RemoveCardAt(globalIndex - this.GetSlotOffset(SlotType.Card));
	}

	/// <summary>
	/// Add a card to the reserve, if the inventory isn't full.
	/// </summary>
	public bool TryAddCardToReserve(AttackController itemData)
	{
		// Always applies the capacity check.
		return this.TryAddCardToReserveChecked(itemData, true);
	}

	/// <summary>
	/// Add a card to the reserve, checking the capacity only when asked to.
	/// </summary>
	public bool TryAddCardToReserveChecked(AttackController itemData, bool checkMaxLimit)
	{
		// With checkMaxLimit false the card is stored even when the used count equals capacity;
		// the slot array is still only capacity long.
		if (checkMaxLimit && this.GetUsedCount() == this.GetCapacity())
			return false;

		this.reserveCards[this.slotIndices[(int)SlotType.ReserveCard]] = itemData;
		this.IncrementCount(SlotType.ReserveCard);
		return true;
	}

	public void RemoveReserveCardAt(int itemIndex)
	{
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.reserveCards[i] = this.reserveCards[i + 1];
		this.DecrementCount(SlotType.ReserveCard);
	}

	public void RemoveReserveCardByGlobalIndex(int globalIndex)
	{
		this.RemoveReserveCardAt(globalIndex - this.GetSlotOffset(SlotType.ReserveCard));
	}

	public AttackController GetReserveCard(int globalIndex)
	{
		// Converts the flat index the same way as the removers before reading the array.
		return this.reserveCards[globalIndex - this.GetSlotOffset(SlotType.ReserveCard)];
	}

	/// <summary>
	/// Add a new module to the inventory, if the inventory isn't full.
	/// </summary>
	public bool TryAddModule(ResetGameEntry itemData)
	{
		if (this.GetUsedCount() == this.GetCapacity())
			return false;

		this.modules[this.slotIndices[(int)SlotType.Module]] = itemData;
		this.IncrementCount(SlotType.Module);
		return true;
	}

	public bool TryAddEmptyModule()
	{
		// Adds a default-valued module through the usual capacity check.
		return this.TryAddModule(default(ResetGameEntry));
	}

	public void RemoveModuleAt(int itemIndex)
	{
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.modules[i] = this.modules[i + 1];
		this.DecrementCount(SlotType.Module);
	}

	public void RemoveModuleByGlobalIndex(int globalIndex)
	{
		this.RemoveModuleAt(globalIndex - this.GetSlotOffset(SlotType.Module));
	}

	/// <summary>
	/// Add a new trait to the inventory, if the inventory isn't full.
	/// </summary>
	public bool TryAddTrait(UpgradeItem itemData)
	{
		if (this.GetUsedCount() == this.GetCapacity())
			return false;

		this.traits[this.slotIndices[(int)SlotType.Trait]] = itemData;
		this.IncrementCount(SlotType.Trait);
		return true;
	}

	public bool TryAddNewTrait(int id)
	{
		return this.TryAddTrait(new UpgradeItem(id));
	}

	public void RemoveTraitAt(int itemIndex)
	{
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.traits[i] = this.traits[i + 1];
		this.DecrementCount(SlotType.Trait);
	}

	public void RemoveTraitByGlobalIndex(int globalIndex)
	{
		this.RemoveTraitAt(globalIndex - this.GetSlotOffset(SlotType.Trait));
	}

	/// <summary>
	/// Add a new effect to the inventory, if the inventory isn't full.
	/// </summary>
	public bool TryAddEffect(StatItem itemData)
	{
		if (this.GetUsedCount() == this.GetCapacity())
			return false;

		this.effects[this.slotIndices[(int)SlotType.Effect]] = itemData;
		this.IncrementCount(SlotType.Effect);
		return true;
	}

	public bool TryAddNewEffect(int id)
	{
		return this.TryAddEffect(new StatItem(id));
	}

	public void RemoveEffectAt(int itemIndex)
	{
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.effects[i] = this.effects[i + 1];
		this.DecrementCount(SlotType.Effect);
	}

	public void RemoveEffectByGlobalIndex(int globalIndex)
	{
		this.RemoveEffectAt(globalIndex - this.GetSlotOffset(SlotType.Effect));
	}

	/// <summary>
	/// Add a new relic to the inventory, if the inventory isn't full.
	/// </summary>
	public bool TryAddRelic(LockSlot itemData)
	{
		if (this.GetUsedCount() == this.GetCapacity())
			return false;

		this.relics[this.slotIndices[(int)SlotType.Relic]] = itemData;
		this.IncrementCount(SlotType.Relic);
		return true;
	}

	public bool TryAddNewRelic(int id)
	{
		return this.TryAddRelic(new LockSlot(id));
	}

	public void RemoveRelicAt(int itemIndex)
	{
		for (int i = itemIndex; i < this.GetCapacity() - 1; ++i)
			this.relics[i] = this.relics[i + 1];
		this.DecrementCount(SlotType.Relic);
	}

	public void RemoveRelicByGlobalIndex(int globalIndex)
	{
		this.RemoveRelicAt(globalIndex - this.GetSlotOffset(SlotType.Relic));
	}
	#endregion
	#region InventoryLookup
	/// <summary>
	/// Finds an item by its position over all slots, in slot order.
	/// </summary>
	public IMenuProvider GetItemAt(int globalIndex)
	{
		// Walks the slots as Trait, Effect, Card, Weapon, Charm, Armor, ReserveCard, Module; this
		// is the SlotType order GetSlotOffset uses, so the index given to SetMode removes the same
		// item.
		int slotEnd = 0;
		int slotStart = 0;

		slotStart = slotEnd;
		slotEnd += this.slotIndices[(int)SlotType.Trait];
		// Each step tests against the running end of a slot's range; counts Trait 2 and Effect 1
		// send flat index 2 to effects[0].
		if (globalIndex < slotEnd)
			return this.traits[globalIndex - slotStart];

		slotStart = slotEnd;
		slotEnd += this.slotIndices[(int)SlotType.Effect];
		if (globalIndex < slotEnd)
			return this.effects[globalIndex - slotStart];

		slotStart = slotEnd;
		slotEnd += this.slotIndices[(int)SlotType.Card];
		// Card and reserve-card entries return the controller's sequence, not the controller.
		if (globalIndex < slotEnd)
			return this.cards[globalIndex - slotStart].GetSequence();

		slotStart = slotEnd;
		slotEnd += this.slotIndices[(int)SlotType.Weapon];
		if (globalIndex < slotEnd)
			return this.weapons[globalIndex - slotStart];

		slotStart = slotEnd;
		slotEnd += this.slotIndices[(int)SlotType.Charm];
		if (globalIndex < slotEnd)
			return this.charms[globalIndex - slotStart];

		slotStart = slotEnd;
		slotEnd += this.slotIndices[(int)SlotType.Armor];
		if (globalIndex < slotEnd)
			return this.armors[globalIndex - slotStart];

		slotStart = slotEnd;
		slotEnd += this.slotIndices[(int)SlotType.ReserveCard];
		if (globalIndex < slotEnd)
			return this.reserveCards[globalIndex - slotStart].GetSequence();

		slotStart = slotEnd;
		slotEnd += this.slotIndices[(int)SlotType.Module];
		if (globalIndex < slotEnd)
			return this.modules[globalIndex - slotStart];

		// Indexes past the module range, relics included, give null.
		return null;
	}
	#endregion
	#region BinaryWriter&Reader
	public void BinaryWrite(System.IO.BinaryWriter writer)
	{
		// The header is version, capacity, the twelve count bytes, total and reserved count, in
		// that order.
		writer.Write(ItemContainer.serializationVersion);

		writer.Write(this.GetCapacity());
		writer.Write(this.GetCounts(), 0, 12);
		writer.Write(this.GetTotalCount());
		writer.Write(this.GetReservedCount());

		// Items are written in the order Trait, Effect, Card, ReserveCard, Weapon, Charm, Armor,
		// Module, Relic, and BinaryRead must read them back in that same order.
		for (int i = 0; i < this.slotIndices[(int)SlotType.Trait]; ++i)
			this.traits[i].BinaryWrite(writer);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Effect]; ++i)
			this.effects[i].BinaryWrite(writer);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Card]; ++i)
			this.cards[i].BinaryWrite(writer);
		for (int i = 0; i < this.slotIndices[(int)SlotType.ReserveCard]; ++i)
			this.reserveCards[i].BinaryWrite(writer);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Weapon]; ++i)
			this.weapons[i].BinaryWrite(writer);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Charm]; ++i)
			this.charms[i].BinaryWrite(writer);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Armor]; ++i)
			this.armors[i].BinaryWrite(writer);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Module]; ++i)
			this.modules[i].BinaryWrite(writer);
		for (int i = 0; i < this.slotIndices[(int)SlotType.Relic]; ++i)
			writer.Write(this.relics[i].SlotIndex());
	}

	public void BinaryRead(System.IO.BinaryReader reader)
	{
		// Read only to advance the stream; the value is ignored.
		reader.ReadInt32();  //serialization version

		this.SetCapacity(reader.ReadInt32());
		// A fresh count array is allocated, so an array a caller got earlier from GetCounts is not
		// written into.
		this.slotIndices = new byte[12];
		reader.Read(this.slotIndices, 0, 12);
		this.SetTotalCount(reader.ReadInt32());
		this.SetReservedCount(reader.ReadInt32());

		// Each array is reallocated to the capacity just read and filled in place, and no events
		// are raised while loading.
		this.traits = new UpgradeItem[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.Trait]; ++i)
			this.traits[i].BinaryRead(reader);

		this.effects = new StatItem[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.Effect]; ++i)
			this.effects[i].BinaryRead(reader);

		this.cards = new AttackController[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.Card]; ++i)
		{
			// Card entries get a new AttackController before reading, while the other slots read
			// into their default array entries.
			this.cards[i] = new AttackController();
			this.cards[i].BinaryRead(reader);
		}

		this.reserveCards = new AttackController[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.ReserveCard]; ++i)
		{
			this.reserveCards[i] = new AttackController();
			this.reserveCards[i].BinaryRead(reader);
		}

		this.weapons = new ShopItem3[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.Weapon]; ++i)
			this.weapons[i].BinaryRead(reader);

		this.charms = new ShopItem[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.Charm]; ++i)
			this.charms[i].BinaryRead(reader);

		this.armors = new ShopItem2[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.Armor]; ++i)
			this.armors[i].BinaryRead(reader);

		this.modules = new ResetGameEntry[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.Module]; ++i)
			this.modules[i].BinaryRead(reader);

		this.relics = new LockSlot[this.size];
		for (int i = 0; i < this.slotIndices[(int)SlotType.Relic]; ++i)
			this.relics[i] = new LockSlot(reader.ReadInt32());
	}
	#endregion
	#region Getters&Setters
	public int GetCapacity()
	{
		return this.size;
	}

	public void SetCapacity(int value)
	{
		this.size = value;
	}

	/// <summary>
	/// Returns the live count array, so a caller's changes alter this container's counts.
	/// </summary>
	public byte[] GetCounts()
	{
		return this.slotIndices;
	}

	public void SetCounts(byte[] value)
	{
		this.slotIndices = value;
	}

	/// <summary>
	/// These getters return the internal capacity-long arrays; only the first entries up to the
	/// slot's count are items.
	/// </summary>
	public ShopItem[] GetCharms()
	{
		return this.charms;
	}

	public ShopItem2[] GetArmors()
	{
		return this.armors;
	}

	public AttackController[] GetCards()
	{
		return this.cards;
	}

	public AttackController[] GetReserveCards()
	{
		return this.reserveCards;
	}

	public UpgradeItem[] GetTraits()
	{
		return this.traits;
	}

	public StatItem[] GetEffects()
	{
		return this.effects;
	}

	public LockSlot[] GetRelics()
	{
		return this.relics;
	}

	public ShopItem3[] GetWeapons()
	{
		return this.weapons;
	}

	public ResetGameEntry[] GetModules()
	{
		return this.modules;
	}

	public int GetTotalCount()
	{
		return this.itemArraySize;
	}

	public void SetTotalCount(int value)
	{
		this.itemArraySize = value;
	}

	public int GetReservedCount()
	{
		return this.itemArrayOffset;
	}

	public void SetReservedCount(int value)
	{
		this.itemArrayOffset = value;
	}

	public int GetUsedCount()
	{
		// Total minus reserved; the TryAdd methods compare this with capacity using ==.
		return this.GetTotalCount() - this.GetReservedCount();
	}

	public bool IsFull()
	{
		// Also reports full once the used count has gone past capacity.
		return this.GetUsedCount() >= this.GetCapacity();
	}

	#region Events
	/// <summary>
	/// Handlers are combined on the delegate field with += and -=; removing one that was never
	/// added changes nothing.
	/// </summary>
	public void AddItemAddedHandler(EventHandler eventHandler)
	{
		this.itemAdded += eventHandler;
	}

	public void RemoveItemAddedHandler(EventHandler eventHandler)
	{
		this.itemAdded -= eventHandler;
	}

	public void AddChangedHandler(EventHandler eventHandler)
	{
		this.itemsChanged += eventHandler;
	}

	public void RemoveChangedHandler(EventHandler eventHandler)
	{
		this.itemsChanged -= eventHandler;
	}

	public void AddClearedHandler(EventHandler eventHandler)
	{
		this.cleared += eventHandler;
	}

	public void RemoveClearedHandler(EventHandler eventHandler)
	{
		this.cleared -= eventHandler;
	}

	public void AddSourceChangedHandler(EventHandler eventHandler)
	{
		this.sourceChanged += eventHandler;
	}

	public void RemoveSourceChangedHandler(EventHandler eventHandler)
	{
		this.sourceChanged -= eventHandler;
	}
	#endregion
	#endregion
}
