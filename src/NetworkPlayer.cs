using UnityEngine;

/// <summary>
/// A fighter's side of the match. This side opened it (seat 0): the local fighter's swipes go to
/// seat 1, and what seat 1 sends is played by the remote fighter. A raised kick travels as leftUp
/// or rightUp.
/// </summary>
public class NetworkPlayer : MonoBehaviour
{
    public MatchServer match;
    public bool isMine;

    void Start()
    {
        if (!isMine)
        {
            match.Join(0, OnSwipe);
        }
        SendMessage("SetControlValue", isMine);
    }

    void SendSwipeDetail(swipes swipe)
    {
        if (swipe < swipes.up && GetComponent<CharacterControl>().selectedKick == kicks.SpecialLegUp)
        {
            swipe = swipe == swipes.left ? swipes.leftUp : swipes.rightUp;
        }
        match.Send(0, swipe);
    }

    void OnSwipe(object message)
    {
        swipes swipe = (swipes)message;
        CharacterControl control = GetComponent<CharacterControl>();
        control.upAlso = swipe == swipes.leftUp || swipe == swipes.rightUp;
        control.TakeInputSwipe(swipe == swipes.leftUp ? swipes.left : swipe == swipes.rightUp ? swipes.right : swipe);
    }
}
