/*
 * On start, reads the unlock counters from the "Save Progress" object and asks TrophieManager to
 * unlock each achievement whose threshold has been reached, then destroys its own GameObject.
 * Every check is independent, so a high counter also unlocks all the lower thresholds.
 * TrophieManager is looked up by name for each unlock, so a scene without it throws on the first
 * threshold passed.
 */
using UnityEngine;

[System.Serializable]
public class AchievementCheckScript : MonoBehaviour
{
	public AchievementCheckScript ()
	{
	}
	
	public void Start ()
	{
		// Without a Save Progress object there is nothing to read, so the method returns early
		// and, unlike the normal path, leaves its GameObject alive.
		if (!GameObject.Find("Save Progress")) {
			return;
		}
		SaveProgress saveProgressG = GameObject.Find("Save Progress").GetComponent<SaveProgress>();
		// World thresholds start at 9 and step by 10. For example, levelUnlock 25 passes 9 and 19
		// but not 29, so only worlds 1 and 2 are unlocked.
		if (saveProgressG.levelUnlock >= 9) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57291, "GPGS_ACHIEVEMENT_ID_WORLD_1", "COMPLETE_WORLD_1");
		}
		if (saveProgressG.levelUnlock >= 19) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57292, "GPGS_ACHIEVEMENT_ID_WORLD_2", "COMPLETE_WORLD_2");
		}
		if (saveProgressG.levelUnlock >= 29) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57293, "GPGS_ACHIEVEMENT_ID_WORLD_3", "COMPLETE_WORLD_3");
		}
		if (saveProgressG.levelUnlock >= 39) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57294, "GPGS_ACHIEVEMENT_ID_WORLD_4", "COMPLETE_WORLD_4");
		}
		if (saveProgressG.levelUnlock >= 49) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57295, "GPGS_ACHIEVEMENT_ID_WORLD_5", "COMPLETE_WORLD_5");
		}
		if (saveProgressG.levelUnlock >= 59) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57296, "GPGS_ACHIEVEMENT_ID_WORLD_6", "COMPLETE_WORLD_6");
		}
		if (saveProgressG.levelUnlock >= 69) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57297, "GPGS_ACHIEVEMENT_ID_WORLD_7", "COMPLETE_WORLD_7");
		}
		if (saveProgressG.levelUnlock >= 79) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57298, "GPGS_ACHIEVEMENT_ID_WORLD_8", "COMPLETE_WORLD_8");
		}
		if (saveProgressG.levelUnlock >= 89) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(57299, "GPGS_ACHIEVEMENT_ID_WORLD_9", "COMPLETE_WORLD_9");
		}
		// The companion and reset counters use their own thresholds (10, 20 and 30, then 10). They
		// pass 0 as the first argument, where the world checks pass distinct numbers.
		if (saveProgressG.levelUnlockCompanion >= 10) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(0, "GPGS_ACHIEVEMENT_ID_LP1_1", "COMPLETE_LP1_1");
		}
		if (saveProgressG.levelUnlockCompanion >= 20) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(0, "GPGS_ACHIEVEMENT_ID_LP1_2", "COMPLETE_LP1_2");
		}
		if (saveProgressG.levelUnlockCompanion >= 30) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(0, "GPGS_ACHIEVEMENT_ID_LP1_3", "COMPLETE_LP1_3");
		}
		if (saveProgressG.levelUnlockReset >= 10) {
			GameObject.Find("TrophieManager").GetComponent<TrophieManager>().UnlockAchievement(0, "GPGS_ACHIEVEMENT_ID_LP2", "COMPLETE_LP2");
		}
		Destroy(this.gameObject);
	}
}
