/*
 * Tile flags occupy bits 24, 25 and 26 and combine bitwise.
 */
using System;
using UnityEngine;

[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 1 << 24,
	FlipY = 1 << 25,
	Rot90 = 1 << 26,
}
