/*
 * Per-king data: active names the ability and is mapped to a sprite index, and player is the
 * owner.
 */
using UnityEngine;

public class KingInfo {
    public string active;
    public PlayerEnum player;
}
