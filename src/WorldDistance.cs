using UnityEngine;
using data;

/// <summary>
/// March distance and time between two world positions. Distance is the straight line between
/// the two tiles on the global grid (kingdoms side by side, 512 tiles each, as in
/// BattleMapUtil). A march covers one tile in TILE_SECONDS at move speed BASE_SPEED; a unit of
/// speed s takes BASE_SPEED / s times as long, and a speed buff b (0.25 for +25%) divides the
/// time by 1 + b.
/// </summary>
public static class WorldDistance
{
	private const float TILE_SECONDS = 6f;
	private const int BASE_SPEED = 100;

	/// <summary>
	/// No march may take longer than this, in seconds.
	/// </summary>
	private const float MAX_MARCH_TIME = 12 * 3600f;

	/// <summary>
	/// Spies, missiles and nukes may not reach farther than this, in tiles: one kingdom's width.
	/// </summary>
	private const float MAX_DISTANCE = 512f;

	private static float getDistance(Position from, Position to)
	{
		Vector3 a = BattleMapUtil.getGlobalISOPos(from.k, from.x, from.y, 1f);
		Vector3 b = BattleMapUtil.getGlobalISOPos(to.k, to.x, to.y, 1f);
		return Vector3.Distance(a, b);
	}

	public static bool canMarch(Position from, Position to)
	{
		return getDistance(from, to) <= MAX_DISTANCE;
	}

	public static bool canMarch(float marchTime)
	{
		return marchTime <= MAX_MARCH_TIME;
	}

	/// <summary>
	/// Time for troops whose slowest unit has move speed slowestSpeed. With roundUp the result is
	/// rounded up to whole seconds, as the server counts them.
	/// </summary>
	public static float getRealMarchTime(Position from, Position to, float buff, bool roundUp, int slowestSpeed)
	{
		float time = getDistance(from, to) * TILE_SECONDS * BASE_SPEED / slowestSpeed / (1f + buff);
		if (roundUp)
		{
			time = Mathf.Ceil(time);
		}
		return time;
	}

	public static float getRealMarchTimeForSpy(Position from, Position to, float buff)
	{
		return getRealMarchTime(from, to, buff, true, BASE_SPEED);
	}

	public static float getRealMarchTimeForNuke(Position from, Position to, float buff)
	{
		return getRealMarchTime(from, to, buff, true, BASE_SPEED);
	}

	public static float getRealMarchTimeForHero(Position from, Position to, float buff)
	{
		return getRealMarchTime(from, to, buff, true, BASE_SPEED);
	}
}
