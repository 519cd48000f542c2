/*
 * Moves the object left by Speed units each frame through a coroutine started in Start, looping it
 * between x = 10 and x = -10.
 */
using UnityEngine;
using System.Collections;

public class Ambience : MonoBehaviour{
    public float Speed;
    public Ambience(){
        
    }
    public virtual void Start(){
    StartCoroutine(Moving());
    }
    public virtual void Update(){
        
    }
    public virtual IEnumerator Moving(){
        while(true){
            Vector3 position = this.transform.position;
            position.x = position.x - Speed;
            this.transform.position = position;
            yield return null;
            // Checked after the yield, so an object past -10 stays there one frame before jumping
            // to 10.
            if (this.transform.position.x < -10){
                Vector3 reset = this.transform.position;
                reset.x = 10;
                this.transform.position = reset;
            }
        }
    }
}
