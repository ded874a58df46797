/*
 * Debug keys: 5 switches the time scale between 5 and 1, 6 switches the FpsCounter update interval
 * between 0 and 0.4 s, and 9 flips the static autoplay flag.
 */
using UnityEngine;

public class Cheats : MonoBehaviour {
	
	public FpsCounter counter;
	
	public static bool autoplay = false;
	
	bool _speedup = false;
	
	bool speedup
	{
		set
		{
			_speedup = value;
			
			if(_speedup == true)
			{
				Time.timeScale = 5;
			}
			else
			{
				Time.timeScale = 1;
			}
		}
	}
	
	bool _fps = false;
	
	bool fps
	{
		set
		{
			_fps = value;
			
			// An interval of 0 is used while the fps toggle is on.
			counter.updateInterval = _fps == true ? 0 : 0.4f;
		}
	}

	// Use this for initialization
	void Start () {
		fps = false;
	}
	
	// Update is called once per frame
	void Update () {
		if((Input.GetKeyUp(KeyCode.Alpha5) || Input.GetKeyUp(KeyCode.Keypad5))) {
			speedup = !_speedup;
		}
		
		if(Input.GetKeyUp(KeyCode.Alpha6) || Input.GetKeyUp(KeyCode.Keypad6)) {
			fps = !_fps;
		}
		
		if (Input.GetKeyUp(KeyCode.Alpha9) || Input.GetKeyUp(KeyCode.Keypad9)) {
			autoplay = !autoplay;
		}
	}
}
