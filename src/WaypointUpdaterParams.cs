/*
 * Parameters for a linear position updater plus an array of step values. The full constructor
 * always passes true as the base's last argument.
 */
using Microsoft.Xna.Framework;

using PlatformBaseDataTypes;

public sealed class WaypointUpdaterParams : LinearPositionUpdaterParams
{
	public WaypointUpdaterParams()
	{
	}

	public WaypointUpdaterParams(
		Vector2 initialPosition, float speed, Vector2 minPosition, Vector2 maxPosition, int[] steps) :
		base(initialPosition, speed, minPosition, maxPosition, true)
	{
		Steps = steps;
	}

	/// <summary>
	/// Holds the caller's array reference without copying it. It stays null when the parameterless
	/// constructor is used.
	/// </summary>
	public int[] Steps;
}
