/// <summary>
/// Nine swipe results; None is last, value eight, so it is not the default zero.
/// </summary>
public enum swipes
{
    left,
    right,
    up,
    down,
    rightUp,
    leftUp,
    tapLeft,
    tapRight,
    None
}
