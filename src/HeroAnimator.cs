/*
 * Picks the hero's sprite frame each tick from the velocity of the gravity-driven body it is
 * attached to. Update classifies the motion as jumping, falling, walking or standing, records that
 * state, and stores the chosen render target as the current texture, which GetTexture returns to
 * the renderer. Frames are an array of render targets, one per entry in frameNameIds. A frame is
 * addressed by a HeroFrame value offset by the collider's vertical orientation. Facing comes from
 * flipping the collider's sprite effects rather than from separate frames.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Base;
using PlatformBase;

public sealed class HeroAnimator : ITextureUpdater, IUpdatable
{
	RenderTarget2D[] renderTargets;
	Collider collider;
	PossibleStates possibleState;
	Texture2D currentTexture;
	float walkDistance;

	/// <summary>
	/// These are string-table ids of the frame textures, and their count fixes the size of the
	/// render-target array.
	/// </summary>
	private static readonly int[] frameNameIds = new int[]
	{
		2071841949, 2071841971, 2071841996, 2071805885, 2071842023, 2071841840,
		2071841867, 2071841889, 2071842746, 2071842773, 2071842794, 2071842566,
		2071842640, 2071842665, 2071842437, 2071842527, 2071842548, 2071842304
	};

	public HeroAnimator(Collider physics)
	{
		collider = physics;
		LoadRenderTargets();
		SetCurrentTexture(renderTargets[0]);
	}

	private void LoadRenderTargets()
	{
		ContentManager theContent = ServiceLocator.GetSpriteRenderer().GetContentManager();
		GraphicsDevice device = ServiceLocator.GetSpriteRenderer().GraphicsDevice;
		RenderTarget2D[] targets = new RenderTarget2D[frameNameIds.Length];
		for (int i = 0; i < frameNameIds.Length; i++)
		{
			Texture2D frame = theContent.Load<Texture2D>(StringTable.Get(frameNameIds[i]));
			// Each target takes its width and height from the matching loaded frame.
			targets[i] = new RenderTarget2D(device, frame.Width, frame.Height);
		}
		renderTargets = targets;
	}

	public Texture2D GetTexture()
	{
		return GetCurrentTexture();
	}

	public void SetTexture(Texture2D texture)
	{
	}

	public bool Update(GameTime theTime)
	{
		// The collider must be a Movable whose position updater is a GravityPositionUpdater,
		// because the checks below read that updater's speed.
		GravityPositionUpdater updater = ((Movable)GetCollider()).PositionUpdater as GravityPositionUpdater;
		UpdateFacing(updater);
		// The vertical tests run first, so an airborne hero never shows a walk frame, and a jump
		// wins over a fall. The dead zones (-0.2 upward, 0.05 downward and sideways) keep tiny
		// drifts from changing the frame.
		if (updater.Speed.Y < -0.2f)
		{
			ShowFrame(HeroFrame.Jump);
			SetPossibleState(PossibleStates.Jumping);
			return true;
		}
		if (updater.Speed.Y > 0.05f)
		{
			ShowFrame(HeroFrame.Fall);
			SetPossibleState(PossibleStates.Falling);
			return true;
		}
		if (updater.Speed.X > 0.05f || updater.Speed.X < -0.05f)
		{
			int stride = GameTuning.ViewHeight;
			// walkDistance accumulates horizontal travel, and its position within one stride picks
			// the frame: the first third shows one foot, the middle third shows the middle pose,
			// and the rest shows the other foot, with the feet swapped by direction. For example,
			// with a stride of 90 and walkDistance -100, -100 % 90 is -10, Abs gives phase 10, and
			// a leftward walk shows StepB.
			walkDistance += updater.Speed.X;
			int phase = (int)Math.Abs(walkDistance % stride);
			// A phase of exactly 0 fails this test and falls through to the last branch.
			if (phase > 0 && phase < stride * 0.3333f)
			{
				if (updater.SpeedX > 0.01f)
				{
					ShowFrame(HeroFrame.StepA);
				}
				else
				{
					ShowFrame(HeroFrame.StepB);
				}
			}
			else if (phase >= stride * 0.3333f && phase < stride * 0.6666f)
			{
				ShowFrame(HeroFrame.StepMiddle);
			}
			else if (updater.SpeedX > 0.01f)
			{
				ShowFrame(HeroFrame.StepB);
			}
			else
			{
				ShowFrame(HeroFrame.StepA);
			}
			SetPossibleState(PossibleStates.Walking);
			return true;
		}
		ShowFrame(HeroFrame.Idle);
		SetPossibleState(PossibleStates.Standing);
		return true;
	}

	private void ShowFrame(HeroFrame frame)
	{
		// The index is the HeroFrame value plus the collider's Vert value, so every such sum must
		// stay inside renderTargets.
		SetCurrentTexture(renderTargets[(int)frame + (int)GetCollider().Vert]);
	}

	private void UpdateFacing(GravityPositionUpdater updater)
	{
		// Facing right draws the frame unflipped, and any other horizontal direction mirrors it.
		if (GetCollider().Hor == EHor.Right)
		{
			((Drawable)GetCollider()).CurrentSpriteEffects = SpriteEffects.None;
			return;
		}
		((Drawable)GetCollider()).CurrentSpriteEffects = SpriteEffects.FlipHorizontally;
	}

	public RenderTarget2D[] GetRenderTargets()
	{
		return renderTargets;
	}

	public void SetRenderTargets(RenderTarget2D[] targets)
	{
		renderTargets = targets;
	}

	public Collider GetCollider()
	{
		return collider;
	}

	public PossibleStates GetPossibleState()
	{
		return possibleState;
	}

	public void SetPossibleState(PossibleStates state)
	{
		possibleState = state;
	}

	public Texture2D GetCurrentTexture()
	{
		return currentTexture;
	}

	public void SetCurrentTexture(Texture2D texture)
	{
		currentTexture = texture;
	}
}
