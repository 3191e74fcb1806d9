/*
 * Static battle totals kept as global counters; nothing here resets them.
 */
using UnityEngine;

public class BlanceTracker {
	public static int leaderBlock;
	public static int totalDmg;
	public static int totalHeal;
	public static float totalTime;
}
