/// <summary>
/// Five enemy behaviour states; idle, value zero, is what an unassigned field holds.
/// </summary>
public enum enemycharacterState
{
    idle,
    run,
    hitting,
    readytoHitPlayer,
    movingBack

}
