using UnityEngine;

/// <summary>
/// One card of the card-matching board: its place and layer, its type and its scene object.
/// </summary>
public class SheepCard
{
    public float pos_x;
    public float pos_y;
    public int _layer;
    public int card_type;
    public GameObject sheep_card;
    public bool in_slot;
    public bool is_out;
}
