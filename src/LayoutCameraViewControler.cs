/*
 * A draw callback taking a sprite batch and a window, and an item lookup with or without a loader.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;
using Base;
using TreasureHunt;

public delegate void DrawWindowHandler(
    SpriteBatch spriteBatch,
    Base.DisplayWindow window);

public interface ILookupProvider
{
    PlatformItem GetItem(GamePoolLoader loader);
    PlatformItem GetItem();
}
