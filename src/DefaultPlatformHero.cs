/*
 * Platform hero subclass that passes every construction argument straight to PlatformHero and then
 * sets its move speed to Normal. One constructor loads by asset name, the other takes ready
 * textures and mask colours, and both end in the same InitHero call.
 */
using Base;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using PlatformBase;

/// <summary>Platform hero that starts at the default move speed</summary>
public sealed class DefaultPlatformHero : PlatformHero
{
	public DefaultPlatformHero(ContentManager content, string textureName, string maskName, SpawnManager2 spawnManager, float firstValue, HeroBase hero, Vector2 firstVector, Vector2 secondVector, float secondValue, Vector2 thirdVector, float thirdValue, float fourthValue, float fifthValue)
		: base(content, textureName, maskName, spawnManager, firstValue, hero, firstVector, secondVector, secondValue, thirdVector, thirdValue, fourthValue, fifthValue)
	{
		InitHero();
	}

	public DefaultPlatformHero(ContentManager content, Texture2D texture, Texture2D mask, Color[] maskColours, SpawnManager2 spawnManager, float firstValue, HeroBase hero, Vector2 firstVector, Vector2 secondVector, float secondValue, Vector2 thirdVector, float thirdValue, float fourthValue, float fifthValue)
		: base(content, texture, mask, maskColours, spawnManager, firstValue, hero, firstVector, secondVector, secondValue, thirdVector, thirdValue, fourthValue, fifthValue)
	{
		InitHero();
	}

	/// <summary>
	/// Runs after the base constructor has finished, so Normal replaces any speed the base
	/// constructor set.
	/// </summary>
	private void InitHero()
	{
		SetMoveSpeed(MoveSpeed.Normal);
	}
}
