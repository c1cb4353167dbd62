/// <summary>
/// Holds the enemy types of one level, in a form Unity can serialize.
/// </summary>
[System.Serializable]
public class levelsData
{
    public enemyType[] enemies;
}
