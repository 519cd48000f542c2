/*
 * Holds a card's integer stats and a Picked flag as editor-settable fields, with no behaviour of
 * its own.
 */
using UnityEngine;

public class Card : MonoBehaviour{
    public int HeightNumber = 0;
    public int WeightNumber = 0;
    public int StrengthNumber = 0;
    public int SpeedNumber = 0;
    public int WorldTitles = 0;
    public int Followers = 0;
    public bool Picked;
    public Card(){
        
    }
    public virtual void Start(){
        
    }
    public virtual void Update(){
        
    }
}
