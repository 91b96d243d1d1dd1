/*
 * Holds public methods that each load a scene by name through Application.LoadLevel or quit the
 * application. help and returnToMenu also play the required AudioSource, one after the load call
 * and one before it.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Buttons : MonoBehaviour {

	public void start(){

		Application.LoadLevel ("BreakOut");
	}

	public void help(){

		Application.LoadLevel ("Help Menu");
		AudioSource audio = GetComponent<AudioSource>();
		audio.Play();
	}

	public void exit(){
		
		Application.Quit();
	}
	public void returnToMenu(){
		AudioSource audio = GetComponent<AudioSource>();
		audio.Play();
		Application.LoadLevel ("Main Menu");
	}

	public void restartButt(){
		Application.LoadLevel ("BreakOut");
	}

    /// <summary>
    /// The LVL number runs one above the scene suffix: LVL2 loads BreakOut 1, and LVL10 loads
    /// BreakOut 9.
    /// </summary>
    public void LVL2() {
        Application.LoadLevel("BreakOut 1");
    }

    public void LVL3() {
        Application.LoadLevel("BreakOut 2");
    }

    public void LVL4() {
        Application.LoadLevel("BreakOut 3");
        }

    public void LVL5() {
        Application.LoadLevel("BreakOut 4");
        }

    public void LVL6() {
        Application.LoadLevel("BreakOut 5");
        }

    public void LVL7() {
        Application.LoadLevel("BreakOut 6");
    }

    public void LVL8() {
        Application.LoadLevel("BreakOut 7");
    }
    public void LVL9() {
        Application.LoadLevel("BreakOut 8");
    }

    public void LVL10() {
        Application.LoadLevel("BreakOut 9");
    }

    public void Victory() {
        Application.LoadLevel("Winner");
    }


}
