/*
 * Race clock kept in static state. The START button appears only when no race is running; pressing
 * it moves the player to a random start, zeroes the player's velocities and restarts timing.
 * Update adds frame time while racing and formats the display string, and EnteredGoal stops the
 * race. Start forces the stopped state.
 */
using UnityEngine;

public class RaceTimer : MonoBehaviour
{
    static bool RaceIsOn;		//(after you hit start on a nascar banner)
    static float TimeElapsed;	//(current time)

	//(externally readable timer)
	static string TimeString="<none>";

    static void StartRace()
    {
        STATE.RandomizePlayerStartLocation();
        STATE.goPlayer.GetComponent<Rigidbody>().velocity=Vector3.zero;
        STATE.goPlayer.GetComponent<Rigidbody>().angularVelocity=Vector3.zero;
        RaceIsOn=true;
        TimeElapsed=0;
    }
    static void StopRace()
    {
        RaceIsOn=false;
    }
    void Start()
    {
        StopRace();
    }

    // Update is called once per frame
    void Update()
    {
        //(do the clock first because X can trigger a stop)
        if(RaceIsOn)
        {
            TimeElapsed+=Time.deltaTime;
        }
		// Worked example: 125.3 seconds gives minutes 2 and seconds 5.3, shown as Time:2:05.3.
		float minutes=(int)(TimeElapsed/60);
		float seconds=TimeElapsed-(60*minutes);
		TimeString=string.Format("Time:{0}:{1:00.0}",minutes,seconds);
    }

    public static void EnteredGoal() {
        // Goal entries are ignored while less than half a second has been timed, which includes
        // the zero left by a fresh StartRace.
        if(TimeElapsed<0.5f) return;
        if(RaceIsOn)
        {
            StopRace();
        }
    }
    void OnGUI()
    {
		Rect r=new Rect(
            0,
            0.15f*Screen.height,
            0.4f*Screen.width,
            0.1f*Screen.height);
		GUI.Label(r,TimeString,OurStyles.LABELRJ(12));

        if(!RaceIsOn)
        {
            int fsize=12;
            Rect b=new Rect(
                0.6f*Screen.width,
                0.15f*Screen.height,
                0.4f*Screen.width,
                0.1f*Screen.height);
            if(GUI.Button(b,"START!",OurStyles.BUTTONBASE(fsize)))
            {
                StartRace();
            }

        }




    }
}
