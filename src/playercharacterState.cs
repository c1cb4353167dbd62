/// <summary>
/// Three player states; playing is zero and therefore the type's default value.
/// </summary>
public enum playercharacterState
{
    playing,
    dead,
    waiting
}
