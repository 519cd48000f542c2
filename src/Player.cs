using UnityEngine;

public class Player : MonoBehaviour{
    /// <summary>
    /// Card numbers (indices into Controller.Cards), 1-based: Deck[1] is the top card and a 0
    /// marks an empty slot.
    /// </summary>
    public int[] Deck = new int[32];
    /// <summary>
    /// Cards this deck holds, the face-up LiveCard included.
    /// </summary>
    public int DeckTotal;
    public int LiveCard;
}
