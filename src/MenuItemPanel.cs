/*
 * Shows the entries of an ItemContainer as rows in a scrolling panel.
 * InitializeScrollingPanelControl rebuilds a child PanelControl from eight category lists of the
 * item source, in a fixed order. Each entry is placed at itemHeight times its running position
 * across all categories. A rebuild happens on construction, on the item added, removed and changed
 * notifications, and in Update while the source reports pending updates. Each rebuild replaces the
 * previous contents child. Draw paints a highlighted or normal background bar before the children,
 * and ComputeSize reports height as itemHeight times the source's total count.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

using Base;
using Controls;



    public sealed class MenuItemPanel : StepSelectScrollingPanelControl
    {

        /// <summary>
        /// Source of every row; the eight category lists and GetCounts must agree in length for the
        /// rebuild loops to stay in range.
        /// </summary>
        ItemContainer items;

        LayoutMode layoutMode;

        /// <summary>
        /// Passed to each trait through SetHero and each card sequence through SetValue during a
        /// rebuild, and queried for coins in shop layout.
        /// </summary>
        Gardener gardener;

        bool highlightOnSelect;

        /// <summary>
        /// Content panel currently attached as a child; kept so the next rebuild can remove it
        /// before adding its replacement.
        /// </summary>
        Control contents;

        ContentManager content;

        SpriteFont titleFont;
        SpriteFont detailFont;
        SpriteFont itemFont;

        float fontScale;
        float pictureScale;

        PlayerIndex playerIndex;

        /// <summary>
        /// Vertical pitch of one row; sets row offsets, the reported height and the background bar
        /// height.
        /// </summary>
        int itemHeight;

        /// <summary>
        /// Chooses between highlightTexture and normalTexture in Draw; only changed through
        /// SetHighlighted.
        /// </summary>
        bool isHighlighted;

		Texture2D highlightTexture;
		Texture2D normalTexture;

		/// <summary>
		/// Every field the rebuild reads is assigned before InitializeScrollingPanelControl runs,
		/// because the first rebuild happens inside this constructor. The title, detail and item
		/// fonts all receive the same medium font.
		/// </summary>
		public MenuItemPanel(GraphicsDevice graphicsDevice,
            ContentManager contentManagerRef,
            SpriteFont mediumFontRef,
            PlayerIndex playerIndexRef,
            float mediumFontScaleRef,
            float pictureScaleRef,
            ItemContainer itemSourceRef,
            Vector2 pos,
            int itemHeight,
            int itemWidth,
            LayoutMode layoutModeRef,
            Gardener gardenerRef,
            bool highlightOnSelect
            )
            : base(graphicsDevice, itemHeight, itemWidth)
        {

            this.titleFont = mediumFontRef;
            this.detailFont = mediumFontRef;
            this.itemFont = mediumFontRef;

            this.fontScale = mediumFontScaleRef;
            this.pictureScale = pictureScaleRef;

            this.content = contentManagerRef;

            this.playerIndex = playerIndexRef;

            this.items = itemSourceRef;

            this.layoutMode = layoutModeRef;

            this.gardener = gardenerRef;

            this.highlightOnSelect = highlightOnSelect;

            this.Position = pos;

            this.itemHeight = itemHeight;



            InitializeScrollingPanelControl();

            // Both background textures come from the ServiceLocator content manager rather than
            // the contentManagerRef argument.
            highlightTexture = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.dsy(2071821818));
			normalTexture = ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.dsy(2071821580));

		}
		
		/// <summary>
		/// Width of the background bar when the scroll tracker's canvas width is still zero.
		/// </summary>
		private static int s_defaultItemWidth = 400;
		

        /// <summary>
        /// Returns the currently selected item and its index
        /// </summary>        
        public IMenuProvider GetSelectedItem(ref int selectedIndex)
        {
            // A negative selected index means nothing is selected; null is then returned and
            // selectedIndex is left as the caller passed it.
            if (ScrollTracker.SelectedItemIndex >= 0)
            {
                selectedIndex = ScrollTracker.SelectedItemIndex;
                return items.GetItemAt(selectedIndex);             

            }

            return null;
        }

        /// <summary>
        /// Called to notify the control that a Menu Item is added
        /// </summary>
        public override void OnItemAdded(object sender, EventArgs args)
        {
            // The contents are rebuilt before the base handler runs, so the base sees the new
            // child panel; the removed and changed handlers below follow the same order.
            InitializeScrollingPanelControl();

            base.OnItemAdded(sender, args);
        }

        /// <summary>
        /// Called to notify the control that a Menu Item is removed
        /// </summary>
        public override void OnItemRemoved(object sender, EventArgs args)
        {
            InitializeScrollingPanelControl();

            base.OnItemRemoved(sender, args);
        }

        /// <summary>
        /// Called to notify the control that a Menu Item is changed
        /// </summary>
        public override void OnItemChanged(object sender, EventArgs args)
        {
            InitializeScrollingPanelControl();

            base.OnItemChanged(sender, args);
        }

        public override Vector2 ComputeSize()
        {
            Vector2 baseSize = base.ComputeSize();
			// Only the height is replaced; the width stays as the base computed it. For example, 5
			// entries at itemHeight 40 give a height of 200.
			baseSize.Y = itemHeight * items.GetTotalCount();
            return baseSize;
        }

        /// <summary>
        /// Update the scrolling list control
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Rebuilding before base.Update lets the base class scroll and select over current
            // contents.
            if (GetItemSource().HasPendingUpdates())
                InitializeScrollingPanelControl();


            base.Update(gameTime);
        }

        /// <summary>
        /// Draw the scrolling list control
        /// </summary>
        public override void Draw(DrawContext context)
        {

			// The bar sits at the panel's Position raised by 4 pixels and is one row tall. With a
			// canvas width of 0, a 400-wide bar is drawn.
			Rectangle myrect = new Rectangle((int)Position.X, (int)Position.Y-4,(ScrollTracker.CanvasRect.Width==0)?s_defaultItemWidth:ScrollTracker.CanvasRect.Width, itemHeight);

			if (IsHighlighted())			
				context.SpriteBatch.Draw(highlightTexture, myrect, Color.White);
			else
				context.SpriteBatch.Draw(normalTexture,myrect, Color.White);
			
			// The background is drawn first so the rows drawn by the base appear on top of it.
			base.Draw(context);
        }

        /// <summary>
        /// Constructs the scrolling list's contents from the item source
        /// </summary>
        void  InitializeScrollingPanelControl()
        {
            // Categories are appended in this order: traits, effects, card sequences, weapons,
            // charms, armors, reserve card sequences, modules. GetCounts()[0] through [7] give
            // each list's length. The counter carries across categories, so with 2 traits and 1
            // effect the effect lands in row 2, at y = 2 * itemHeight.
            PanelControl contentPanel = new PanelControl();

			int itemOrderCounter = 0;

            for (int i = 0; i < GetItemSource().GetCounts()[0]; i++)
            {
                // Each trait is bound to the Gardener before its row is built.
                GetItemSource().GetTraits()[i].SetHero(GetSelectedItemView());

				AddItem( ref contentPanel ,GetItemSource().GetTraits()[i], itemOrderCounter);

                itemOrderCounter++;
            }

            for (int i = 0; i < GetItemSource().GetCounts()[1]; i++)
			{
				AddItem(ref contentPanel, GetItemSource().GetEffects()[i], itemOrderCounter);
                itemOrderCounter++;
			}

			for (int i = 0; i < GetItemSource().GetCounts()[2]; i++)
            {				
                // Active cards contribute their sequence, and it receives the Gardener first;
                // reserve cards below add their sequence without that call.
                GetItemSource().GetCards()[i].GetSequence().SetValue(GetSelectedItemView());

				AddItem(ref contentPanel, GetItemSource().GetCards()[i].GetSequence(), itemOrderCounter);
                itemOrderCounter++;
            }

            for (int i = 0; i < GetItemSource().GetCounts()[3]; i++)
			{
				AddItem(ref contentPanel, GetItemSource().GetWeapons()[i], itemOrderCounter);
                itemOrderCounter++;
			}

			for (int i = 0; i < GetItemSource().GetCounts()[4]; i++)
			{
				AddItem(ref contentPanel, GetItemSource().GetCharms()[i], itemOrderCounter);
                itemOrderCounter++;
			}
							
			for (int i = 0; i < GetItemSource().GetCounts()[5]; i++)
			{
				AddItem(ref contentPanel, GetItemSource().GetArmors()[i], itemOrderCounter);
                itemOrderCounter++;
			}

			for (int i = 0; i < GetItemSource().GetCounts()[6]; i++)
            {              
				AddItem(ref contentPanel, GetItemSource().GetReserveCards()[i].GetSequence(), itemOrderCounter);
                
				itemOrderCounter++;
            }


            for (int i = 0; i < GetItemSource().GetCounts()[7]; i++)
			{
				AddItem(ref contentPanel, GetItemSource().GetModules()[i], itemOrderCounter);
                itemOrderCounter++;
			}



			// Remove any existing contents.
			if (contents != null) RemoveChild(contents);
            // The new panel becomes the tracked child, so the next rebuild removes exactly this
            // one.
            contents = contentPanel;
            AddChild(contents);
        }


		/// <summary>
		/// adds an item to the panel control
		/// </summary>
		private void AddItem(ref PanelControl contentPanel, IMenuProvider dataEntry, int itemOrderCounter)
		{
			PanelControl itemPanel = new PanelControl();

			Texture2D pic = dataEntry.GetIcon();

			// Icon and its background appear only for entries whose GetIcon returns non-null.
			if (pic != null)
			{
				PanelControl itemImage = itemPanel;
				TwoLayerSpriteControl frameImage = new TwoLayerSpriteControl();
				frameImage.PrimaryTexture(dataEntry.GetIconBackground());
				frameImage.SecondaryTexture(dataEntry.GetIcon());
				frameImage.Position = new Vector2(0, itemHeight * itemOrderCounter);
				frameImage.SetScale(pictureScale);
				itemImage.AddChild(frameImage);
			}

			if (GetLayoutMode() == LayoutMode.Shop)
			{
				PanelControl itemPrice = itemPanel;
				TwoLayerSpriteControl priceImage = new TwoLayerSpriteControl();
				priceImage.PrimaryTexture(ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.dsy(2071808133)));
				// In shop layout, the badge's top texture depends on whether the Gardener's coins
				// reach the entry's price. Equal amounts pick the first texture.
				priceImage.SecondaryTexture(GetSelectedItemView().GetCoins() >= dataEntry.GetPrice()
					? ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.dsy(2071821467))
					: ServiceLocator.GetContentManager().Load<Texture2D>(StringTable.dsy(2071821648)));
				priceImage.Position = new Vector2(0, itemHeight * itemOrderCounter);
				priceImage.SetScale(pictureScale);
				itemPrice.AddChild(priceImage);
			}

			PanelControl itemThumbnail = itemPanel;
			TwoLayerSpriteControl thumbnailImage = new TwoLayerSpriteControl();
			// Every entry is cast to IDescriptible and IDescriptibleBase; an entry lacking either
			// interface throws InvalidCastException here.
			thumbnailImage.PrimaryTexture(((IDescriptible)dataEntry).GetThumbnailBackground());
			thumbnailImage.SecondaryTexture(((IDescriptibleBase)dataEntry).GetThumbnail());
			thumbnailImage.Position = new Vector2(30, itemHeight * itemOrderCounter);
			thumbnailImage.SetScale(pictureScale);
			itemThumbnail.AddChild(thumbnailImage);


			PanelControl itemText = itemPanel;
			TextControl textElement = new TextControl();
			textElement.Text = dataEntry.GetDescriptionText();
			textElement.Font = itemFont;
			textElement.Color = Color.White;
			textElement.Position = new Vector2(60, itemHeight * itemOrderCounter);
			textElement.FontScale =fontScale;
			itemText.AddChild(textElement);

			// The value column is skipped for BuildItem and ResetGameEntry entries, and for
			// IPlayerStats entries whose category is non-zero. Scores layout shows the sell value;
			// every other layout shows the price, both followed by the same suffix string.
			if (!(dataEntry is BuildItem) && !(dataEntry is ResetGameEntry))
			{
				if (!(dataEntry is IPlayerStats) || ((IPlayerStats)dataEntry).GetCategory() == 0)
				{
					if (GetLayoutMode() == LayoutMode.Scores)
					{
						PanelControl itemImage = itemPanel;
						TextControl stringElement = new TextControl();
						stringElement.Text = dataEntry.GetSellValue().ToString() + StringTable.dsy(2071815314);
						stringElement.Font = itemFont;
						stringElement.Color = Color.White;
						stringElement.Position = new Vector2(375, itemHeight * itemOrderCounter);
						stringElement.FontScale =fontScale;
						itemImage.AddChild(stringElement);
					}
					else
					{
						PanelControl itemAmount = itemPanel;
						TextControl stringElement = new TextControl();
						stringElement.Text = dataEntry.GetPrice().ToString() + StringTable.dsy(2071815314);
						stringElement.Font = itemFont;
						stringElement.Color = Color.White;
						stringElement.Position = new Vector2(375, itemHeight * itemOrderCounter);
						stringElement.FontScale = fontScale;
						itemAmount.AddChild(stringElement);
					}
				}
			}

			contentPanel.AddChild(itemPanel);
		}

		public ItemContainer GetItemSource()
		{
			return items;
		}

		public bool IsHighlighted()
		{
			return isHighlighted;
		}

		public void SetHighlighted(bool value)
		{
			isHighlighted= value;
		}

		public LayoutMode GetLayoutMode()
		{
			return layoutMode;
		}

		/// <summary>
		/// Returns the Gardener given to the constructor, the one the rebuild binds entries to and
		/// reads coins from.
		/// </summary>
		public Gardener GetSelectedItemView()
		{
			return gardener;
		}

		public bool GetHighlightOnSelect()
		{
			return highlightOnSelect;
		}
	}
