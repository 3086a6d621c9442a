/*
 * Pairs an id with a count in two public fields.
 */
using UnityEngine;

public class KillEnemy {
    public uint id;
    public int num;
}
