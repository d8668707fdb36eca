/*
 * Asset holding each level's time limit and objective text, indexed by level number.
 */
using UnityEngine;
[CreateAssetMenu]
public class LevelData: ScriptableObject
{
	public static LevelData instance = null;

	public int[] levelTimes;
	public string[] levelObjectives;
}
