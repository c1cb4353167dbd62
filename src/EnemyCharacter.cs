using UnityEngine;

public class EnemyCharacter : MonoBehaviour
{
    public bool fromLeft;

    public void MoveBack(float distance) { }
}
