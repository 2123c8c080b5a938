/*
 * Spins the object every frame around one local axis at speed degrees per second, with direction
 * setting the sign.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {

    public float speed;

    [Tooltip("1 for clockwise and -1 for anti clockwise")]
    public int direction;

    public bool x,y,z;

	// Use this for initialization
	void Start ()
    {
	}
	
	// Update is called once per frame
	void Update ()
    {

        // Only the first true flag is used, in the order x, y, z; with speed 90 and direction -1,
        // y alone gives -90 degrees per second.
        if (x)
        {
            transform.Rotate(new Vector3(direction * speed * Time.deltaTime, 0, 0));
        }
        else if (y)
        {
            transform.Rotate(new Vector3(0, direction * speed * Time.deltaTime, 0));
        }
        else if (z)
        {
            transform.Rotate(new Vector3(0, 0, direction * speed * Time.deltaTime));
        }
	}
}
