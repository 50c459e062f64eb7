/*
 * Reveals a fixed story text one character at a time into a UI Text, and blocks the escape button
 * until Skip clears it, opens the joystick tutorial popup and destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Typewriter : MonoBehaviour {

    public Text StoryLineTxt;
    EventHandler _eventHandler;
    string Storyline = "Humans are coming to hunt you on islands. Fight for your survival and keep your energy maximum by eating humans and animals .";
    string description;
    char[] ch;
    int i = 0;
    float timer;
    int Length;

    void Start () {
        Variables.EscapeButtonBusy = true;
        _eventHandler = GameObject.FindWithTag ("Hud").GetComponent<EventHandler> ();
        Typing ();
    }

    public void Typing () {
        StoryLineTxt.text = string.Empty;
        description = Storyline;
        ch = description.ToCharArray ();
        Length = ch.Length;
        // Real time ignores Time.timeScale, so typing proceeds even when timeScale is 0.
        timer = Time.realtimeSinceStartup + 0.3f;
    }

    void Update () {

        if (i < Length) {
            if (Time.realtimeSinceStartup >= timer) {
                // One character per 0.3 s, so a 10-character line takes about 3 s.
                StoryLineTxt.text += ch [i];
                i++;
                timer = Time.realtimeSinceStartup + 0.3f;
            }
        }
    }

    public void Skip () {
        Time.timeScale = 1;
        Variables.EscapeButtonBusy = false;
        _eventHandler.joystickTutorialPopup.SetActive (true);
        LoadNextLevel ();
    }

    public void LoadNextLevel () {
        Destroy (gameObject);
    }
}
