// Stand-in for the game's two-player match server: an in-process relay between two seats (seat 0
// opened the match, seat 1 joined it) that hands each message to the other seat on the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MatchServer
{
    readonly List<Action<object>>[] seats = { new List<Action<object>>(), new List<Action<object>>() };

    /// <summary>Takes a seat: receive gets what the other seat sends, while its owner is alive.</summary>
    public void Join(int seat, Action<object> receive)
    {
        seats[seat].Add(receive);
    }

    public void Send(int seat, object message)
    {
        foreach (var receive in seats[1 - seat].ToArray())
            Engine.later.Add(() => { if (!(receive.Target is UnityEngine.Object o) || o) receive(message); });
    }
}
