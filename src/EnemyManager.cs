/*
 * Spawns the selected level's enemies once, when tutoShown is no longer "false", and selects the
 * first. Each frame it copies the target's health to the player and updates the enemy text. When
 * an enemy dies it is removed, and the next one is selected or the level completes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Brings the selected level's enemies once the tutorial is done, sides alternating, and keeps the
/// player's selected enemy among those alive.
/// </summary>
public class EnemyManager : MonoBehaviour
{
    public static EnemyManager _instance;
    public List<EnemyCharacter> _enemies = new List<EnemyCharacter>();
    public EnemyCharacter selectedEnemy;
    public EnemyCharacter[] enemyPrefabs;
    public levelsData[] levels;
    public Text enemyText;
    bool brought;

    void Awake()
    {
        _instance = this;
        StaticVariables._levelsData = levels;
    }

    void Update()
    {
        if (!brought && StaticVariables.tutoShown != "false")
        {
            brought = true;
            // selectedLevel counts from 1.
            enemyType[] level = levels[StaticVariables.selectedLevel - 1].enemies;
            float x = CharacterControl._instance.transform.position.x;
            for (int i = 0; i < level.Length; i++)
            {
                EnemyCharacter enemy = Instantiate(enemyPrefabs[(int)level[i]]);
                // Even indexes come from the right, odd ones from the left.
                enemy.fromLeft = i % 2 == 1;
                // With the player at 0, enemy 0 spawns at x 8, enemy 1 at -10 and enemy 2 at 12.
                enemy.transform.position = new Vector3(x + (enemy.fromLeft ? -1 : 1) * (8 + 2 * i), 0, 0);
                _enemies.Add(enemy);
            }
            selectedEnemy = _enemies[0];
        }
        if (selectedEnemy != null)
        {
            CharacterControl._instance.selectedEnemyHealth = selectedEnemy.health;
            // Health below zero is shown as 0.
            enemyText.text = _enemies.Count + " left, target on the " + (selectedEnemy.fromLeft ? "left: " : "right: ") + Mathf.Max(0, selectedEnemy.health);
        }
    }

    public void OnEnemyDead(EnemyCharacter enemy)
    {
        _enemies.Remove(enemy);
        if (_enemies.Count > 0)
        {
            selectedEnemy = _enemies[0];
        }
        else
        {
            GameManager._instance.OnLevelComplete();
        }
    }
}
