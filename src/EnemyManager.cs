using System.Collections.Generic;
using UnityEngine;

public class EnemyManager : MonoBehaviour
{
    public static EnemyManager _instance;
    public List<EnemyCharacter> _enemies = new List<EnemyCharacter>();
    public EnemyCharacter selectedEnemy;
}
