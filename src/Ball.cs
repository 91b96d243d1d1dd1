/*
 * Moves the ball with player input as physics force, reacts to tagged trigger colliders by raising
 * score, spending lives and pushing the ball, and shows time, score and lives as text. A repeating
 * Clock advances the time while checkTime is true. When Update sees a win or loss, it shows the
 * matching display, sets speed to zero so FixedUpdate stops adding input force, and clears
 * checkTime to freeze the clock.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ball : MonoBehaviour
{

    public GameObject winDisplay;
    public GameObject loseDisplay;
    public int currentTime;
    public Text timeText;
	public Text scoreDisplayer;
	public Text livesText;
    public int bounceForce;
    double lives;
    public int score;
    public float speed;
    public int maxScore;
	Rigidbody rb;
	public AudioClip winSound;
	public AudioClip lossSound;
    public GameObject levelUp;
    public GameObject megaLoss;
    public GameObject cheater;
    public GameObject DeadZone;
    bool checkTime = true;
    float clockSpeed = 1f;


    void Awake()
    {
        // Clock first runs with no delay, so the shown time starts one below the Inspector value:
        // 10 becomes 8 here, and the first tick shows 9.
        currentTime -= 2;
        // The repeat rate is read once here, so changing clockSpeed later does not change the
        // interval.
        InvokeRepeating("Clock", 0, clockSpeed);
    }

    void Clock()
    {
        if (checkTime == true)
        {
            currentTime++;
            timeText.text = "Time: " + currentTime;
        }
    }
	/// <summary>
	/// Tags are tested in order. Each brick tag adds one point, hides the brick so it cannot score
	/// again, and pushes the ball along that tag's own direction.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
        if (other.CompareTag ("Brick1") == true) {
			score += 1;
			other.gameObject.SetActive (false);
			GetComponent<Rigidbody> ().AddForce (Vector3.back * bounceForce);
		} else if (other.CompareTag ("Brick2") == true) {
			score += 1;
			other.gameObject.SetActive (false);
			GetComponent<Rigidbody> ().AddForce (Vector3.forward * bounceForce);
		} else if (other.CompareTag ("Brick3") == true) {
			score += 1;
			other.gameObject.SetActive (false);
			GetComponent<Rigidbody> ().AddForce (Vector3.right * bounceForce);
		} else if (other.CompareTag ("DeadZone") == true) {
			lives--;
			GetComponent<Rigidbody> ().AddForce (Vector3.forward * bounceForce);
		} else if (other.CompareTag ("Paddle") == true) {
			GetComponent<Rigidbody> ().AddForce (Vector3.forward * bounceForce);
        } else if (other.CompareTag("MegaFloor") == true){
            lives--;
            megaLoss.SetActive(true);
            cheater.SetActive(false);
        }
	}

	//Initialize the rigid body!
	void Start(){
		//Here we are populating/filling the variable we previously created
		rb = GetComponent<Rigidbody>();


        // Starting at one life, a single DeadZone or MegaFloor hit brings lives to zero and leads
        // to the loss branch in Update.
        lives = 1;
		
	}

	//We handle movement in the FixedUpdate function, as such:
	void FixedUpdate(){
        livesText.text = "Lives: " + lives;
        scoreDisplayer.text = "Score: " + score + "/" + maxScore;
        //move left or right on arrow or a/d
		float moveH = Input.GetAxis ("Horizontal");

		//Move up or down on arrow or w/s
		float moveV = Input.GetAxis ("Vertical");

		//Are we moving? Store it!
		Vector3 movement = new Vector3 (moveH, 0.0f, moveV);

		//Multiply our movement by the speed variable:
		rb.AddForce( movement*speed);



	}

	void Update(){
        // The win needs score to equal maxScore exactly. If that happens together with running out
        // of lives, the check below still shows the win.
        if(score == maxScore)
        {
            winDisplay.SetActive(true);
            speed = 0;
            
            checkTime = false;
            levelUp.SetActive(true);
        }

        if (lives <= 0) {

			speed = 0;
            
            if (score == maxScore)
            {
                winDisplay.SetActive(true);
                checkTime = false;
                levelUp.SetActive(true);
            }
			else{
                loseDisplay.SetActive(true);
                checkTime = false;
            }


		}
	}
}
