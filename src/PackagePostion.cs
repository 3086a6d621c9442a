/*
 * Holds a pair of integer x and y coordinates.
 */
using UnityEngine;

public class PackagePostion
{
	public int x;
	public int y;
}
