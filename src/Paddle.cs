using UnityEngine;


[RequireComponent(typeof(AudioSource))]
public class Paddle : MonoBehaviour {
	public int paddleSpeed;
	Rigidbody rb;
    float xPosition;

    void Start(){
		rb = GetComponent<Rigidbody>();
		AudioSource audio = GetComponent<AudioSource>();
		audio.Play ();
	}
		
		
	void FixedUpdate(){
		//move left or right on arrow or a/d
		float moveH = Input.GetAxis("Horizontal");

		//Only moving left/right for this one.
		Vector3 movement = new Vector3(moveH,0.0f, 0.0f);

		//Multiply our movement by the speed variable:
		rb.AddForce( movement*paddleSpeed);
        
        // Only xPosition is reset within ±3.5; the paddle's own position is never read or limited
        // here.
        if(xPosition >= 3.5)
        {
            xPosition = 0;
        }
        else if (xPosition <= -3.5)
        {
            xPosition = 0;
        }
	}
}
