/*
 * Types three messages into a UI Text one letter at a time, switching on a voice prompt and a
 * music object for each. TypeText starts with message1; when the typed text equals a whole
 * message, it queues the next one and schedules CallAgain, which clears the text and restarts the
 * coroutine.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class TyperEffectLevel3 : MonoBehaviour {

    public AudioClip sound;
    public string textAdded;
    public Text AllText;
    public GameObject canvas;
    public string message;
	public string message1;
	public string message2;
	public string message3;
    public float letterPause = 0.2f;
	public float giveControlTimer = 1f;
	public float stopTimerTyperMsgEnd = 1f;
	public GameObject TypingSoundGO;
	public GameObject MusicBGBinocularAnim;

	public GameObject BGEnvSoundGO;
    public GameObject[] voicePrompts;
    /// <summary>
    /// Starts at 1 because starttypingSound uses element 0 for message1; CallAgain then uses 1 and
    /// 2, so voicePrompts needs at least three entries.
    /// </summary>
    private int vpNum = 1;

    void Start ()
    {
        message = message1;
        StartCoroutine(TypeText());
        Invoke("starttypingSound", 0.4f);

        // WaitForSeconds and Invoke run on scaled time, so a timeScale of 0 left from an earlier
        // scene would stall the typing.
        Time.timeScale = 1;
    }

    
    IEnumerator TypeText()
    {
        // The character array is taken once when the loop starts, so setting message inside the
        // loop only changes what the next run of the coroutine types.
        foreach (char letter in message.ToCharArray())
        {
            textAdded += letter;
            AllText.text = textAdded;
			if (textAdded == message1)
            {
                message = message2;
                Invoke("CallAgain", stopTimerTyperMsgEnd);

            }
			if (textAdded == message2)
            {
                message = message3;
                Invoke("CallAgain", stopTimerTyperMsgEnd);
                print("ithy aa gya");
            }

			if (textAdded == message3)
            {
                print("ithy aa gya");
                message = string.Empty;
            }
            yield return new WaitForSeconds(letterPause);
        }
        
    }

    void CallAgain()
    {

        textAdded = string.Empty;

        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            voicePrompts[vpNum].SetActive(true);
        }

        vpNum++;
        
        if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			MusicBGBinocularAnim.SetActive(true);
		}

        StartCoroutine(TypeText());
    }
	void starttypingSound()
	{
        if (PlayerPrefs.GetString("SoundOn") == "True")
        {
            voicePrompts[0].SetActive(true);
        }
        
		if (PlayerPrefs.GetString("MusicOn") == "True")
		{
			MusicBGBinocularAnim.SetActive(true);
		}
	}
    
    void offit()
    {
        canvas.SetActive(false);
    }
}
