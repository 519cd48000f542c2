using UnityEngine;

public class Card : MonoBehaviour{
    public int Height = 0;
    public int Weight = 0;
    public int Strength = 0;
    public int Speed = 0;
    public int Titles = 0;
    public int Popularity = 0;
    /// <summary>
    /// Stat fields default to zero until set on the instance.
    /// </summary>
    public bool Picked;
    public Card(){
        
    }
    public virtual void Start(){
        
    }
    public virtual void Update(){
        
    }
}
