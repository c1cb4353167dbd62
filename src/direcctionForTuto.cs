/*
 * Seven tutorial gesture directions, valued zero to six in declaration order.
 */
using UnityEngine;

public enum direcctionForTuto
{
	tapRight,
    right,
    rightUp,
    tapLeft,
    left,
    leftUp,
    up
}
