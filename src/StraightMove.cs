/*
 * Slides the object along its local negative x axis, speed units per second.
 */
using UnityEngine;



public class StraightMove : MonoBehaviour {

    public float speed = 1.0f;

    public StraightMove () {
    }
    
    private void Update()
    {
        this.transform.Translate (Vector3.left * Time.deltaTime * speed);
    }
}
