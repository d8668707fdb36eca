using UnityEngine;
/// <summary>
/// Per-level data, indexed by PlayerPositionManager.currentLevel. TimeManager counts levelTimes
/// down in seconds.
/// </summary>
[CreateAssetMenu]
public class ZenviNia: ScriptableObject
{
	public static ZenviNia instance = null;

	public int[] levelTimes;
	public string[] levelObjectives;
}
