/// <summary>
/// Nineteen attack moves; the trailing numbers count from one while the underlying values start at
/// zero, so LegMiddle1 casts to 2.
/// </summary>
public enum kicks
{
    empty, //1
    empty1,//2
    LegMiddle1, //3
    Up1, //4
    Up2, //5
    HandSpecialMiddle, //6
    HandMiddle, //7
    LegMiddle2, //8
    FinishMoveHands, //9
    LegMiddle3, //10
    SpecialLegUp, //11
    SpecialLegMiddle, //12
    DoorOpen1, //13
    DoorOpen2, //14
    FinishMoveUp1, //15
    FinishMoveUp2, //16
    ToCenterPoint, //17
    BackFlipHit, //18
    LegDown //19
}
