/*
 * Nine members whose ToString text is the member name, so renaming one changes any string built
 * from it.
 */
using UnityEngine;

public enum playerprefsStrings
{
	unlockedStars,
	unlockedLevls,
	unlockedStrength,
	totalScore,
	currentSelectedPower,
	tutoComplete,
	normalEnemyDeadCount,
	FatEnemyDeadCount,
	BestScore
}
