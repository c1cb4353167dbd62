/// <summary>
/// Five named values, p1 through p5, and nothing else.
/// </summary>
public enum Campos
{
    p1,
    p2,
    p3,
    p4,
    p5
}
