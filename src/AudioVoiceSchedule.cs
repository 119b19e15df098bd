/*
 * Holds inspector-assigned arrays of voice clips, one per mission event; it has no behavior of its
 * own.
 */
using UnityEngine;

public class AudioVoiceSchedule : MonoBehaviour {

    public AudioClip[] MissionStart;
    public AudioClip[] MissionComplete;
    public AudioClip[] MissionFailed;
    public AudioClip[] LandedReadyToPickUp;
    public AudioClip[] ReadyForDeparure;
    public AudioClip[] LoadingInterrupted;
}
