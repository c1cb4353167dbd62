/*
 * Seven enemy kinds, valued zero through six in declaration order.
 */
using UnityEngine;

public enum enemyType 
{
	_enemy1,
	_enemy2,
	_enemy3,
	_enemy4,
	_enemy5,
	_enemy6,
	_enemy7
}
