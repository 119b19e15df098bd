/*
 * Plays sounds two ways. Play keeps a cache, keyed by resource name, of clips and per-name
 * AudioSource objects that survive scene loads. InitForScene builds one scene object with four
 * fixed AudioSources, and the Set and Play helpers assign their clips. Every playing path checks
 * SETTINGS.EnableSFX first. SetWarning, PlayBoom and PlayBoardingChirp need InitForScene to have
 * run, while SetEngineLevel returns early without it. Purge destroys the cached objects and drops
 * the dictionary, so the next Play rebuilds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AUDIO
{
    /// <summary>
    /// One entry per name under Sounds/, created on the first Play of that name and set back to
    /// null by Purge.
    /// </summary>
    public static Dictionary<string, onesound> sounds;
    /// <summary>
    /// When true, Play still loads, configures and starts the source, but at volume zero.
    /// </summary>
    public static bool preloadingOnly;

    public static AudioSource as_warnings;
    public static AudioClip   ac_warning_beep1;

    public static AudioSource as_engine1;
    public static AudioClip ac_engine_rumble_2;

    public static AudioSource as_booms;
    public static AudioClip ac_boom1;

    public static AudioSource as_boarding_chirp;
    public static AudioClip ac_boarding_chirp;

    // play a sound with some default settings
    public static GameObject Play(string s, bool looping = false, float volume = 1.0f)
    {
        if (null == sounds)
        {
            sounds = new Dictionary<string, onesound>();
        }

        if (!sounds.ContainsKey(s))
        {
            sounds[s] = new onesound();
        }

        onesound osou = sounds[s];

        // first time it loaded, load the assets too
        if (null == osou.ac || !osou.ac)
        {
            // A missing or destroyed clip is reloaded from Resources/Sounds/<name>, and the source
            // object below is recreated the same way.
            osou.ac = Resources.Load<AudioClip>("Sounds/" + s);
        }

        if (null == osou.azz || !osou.azz)
        {
            osou.azz = new GameObject("AUDIO:" + s).AddComponent<AudioSource>();
        }

        // the GameObject state belongs to AUDIO, but is known by the entire scene
        UnityEngine.Object.DontDestroyOnLoad(osou.azz.gameObject);
        osou.azz.clip = osou.ac;
        osou.azz.loop = looping;
        // Settings are reapplied on every call, so a cached source takes this call's loop flag and
        // volume; e.g. volume 0.04 with SFXVolume 0.5 plays at 0.02.
        osou.azz.volume = preloadingOnly ? 0.0f: volume;

        // With SFX disabled the source is still configured and returned, but not started.
        if (SETTINGS.EnableSFX)
        {
            osou.azz.volume *= SETTINGS.SFXVolume;
            osou.azz.Play();
        }

        // Callers get the shared per-name object, so calling Play again with the same name
        // restarts that one source rather than adding a second.
        return osou.azz.gameObject;
    }

    public static void PlayAccept()
    {
        Play("UI Beep Single Neutral (stereo)");
    }

    public static void PlayCancel()
    {
        Play("tink_230hz_77ms",false, 0.04f);
    }

    public static void PlayDenied()
    {
        Play("tink_230hz_77ms");
    }

    // destroy me when the scene ends
    public static void Purge()
    {
        // Only objects created by Play are destroyed; the InitForScene sources are not touched,
        // and the dictionary is dropped after the loop rather than changed during it.
        if (null != sounds)
        {
            foreach(string s in sounds.Keys)
            {
                onesound osou = sounds[s];
                if (null != osou.azz && osou.azz)
                {
                    GameObject.Destroy(osou.azz.gameObject);
                }
            }

            sounds = null;
        }
    }

    public static void InitForScene()
    {
        // Unlike Play's objects, this one is not marked DontDestroyOnLoad, so it goes away with
        // the scene and this must run again in each scene that uses the fixed sources.
        GameObject GO_AUDIO_Sources = new UnityEngine.GameObject("AUDIO Sources");
        as_warnings = GO_AUDIO_Sources.AddComponent<AudioSource>();
        as_engine1 = GO_AUDIO_Sources.AddComponent<AudioSource>();
        as_booms = GO_AUDIO_Sources.AddComponent<AudioSource>();
        as_boarding_chirp = GO_AUDIO_Sources.AddComponent<AudioSource>();

        ac_warning_beep1 = Resources.Load<AudioClip>("Sounds/warning_beep1_20db_lower");
        ac_engine_rumble_2 = Resources.Load<AudioClip>("Sounds/engine_rumble_2");
        ac_boom1 = Resources.Load<AudioClip>("Sounds/boom_digital");
        ac_boarding_chirp = Resources.Load<AudioClip>("Sounds/chirp_short1");
    }

    public static void SetWarning(bool onoff)
    {
        // Turning the warning off, or having SFX disabled, stops any beep already looping.
        if (SETTINGS.EnableSFX && onoff)
        {
            as_warnings.clip = ac_warning_beep1;
            as_warnings.loop = true;
            as_warnings.Play();
        }
        else
        {
            as_warnings.Stop();
        }
    }

    public static void SetEngineLevel(float level)
    {
        if (!SETTINGS.EnableSFX)
        {
            level = 0.0f;
        }

        // Does nothing before InitForScene or after the scene's source has been destroyed.
        if (null == as_engine1 || !as_engine1)
        {
            return;
        }

        // The loop starts once at volume zero and later calls only change the volume, so level 0
        // keeps it running silently.
        if (!as_engine1.isPlaying)
        {
            as_engine1.clip = ac_engine_rumble_2;
            as_engine1.loop = true;
            as_engine1.volume = 0.0f;
            as_engine1.Play();
        }


        as_engine1.volume = level;
    }

    public static void PlayBoom()
    {
        if (!SETTINGS.EnableSFX)
        {
            return;
        }

        as_booms.clip = ac_boom1;
        as_booms.Play();
    }

    public static void PlayBoardingChirp()
    {
        if (!SETTINGS.EnableSFX)
        {
            return;
        }

        as_boarding_chirp.volume = 0.2f;
        as_boarding_chirp.clip = ac_boarding_chirp;
        as_boarding_chirp.Play();

    }

    public static void PlayRandom(AudioClip[] acs)
    {
        if (!SETTINGS.EnableSFX)
        {
            return;
        }

        if (acs != null && acs.Length > 0)
        {
            // Integer Range excludes the upper bound, so with three clips idx is 0, 1 or 2; a null
            // or destroyed entry plays nothing.
            int idx = UnityEngine.Random.Range(0, acs.Length);
            if (null != acs[idx] && acs[idx])
            {
                AudioSource.PlayClipAtPoint(acs[idx], Vector3.zero);
            }
        }
    }
}
