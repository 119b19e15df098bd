/*
 * Gives a camera tour before play. Create hands the camera controller a dummy target, and the
 * Start coroutine glides that dummy to each registered behaviour in turn, showing its prompt, with
 * gravity zeroed and those behaviours disabled. The Return key or the on-screen button sets
 * AbandonExplanation, which ends the tour early. Cleanup restores the target, the behaviours and
 * gravity, then destroys the dummy and this component.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;





public class CMLevelExplainerBasic : CMLevelExplainer000
{
	private const float TraverseTime = 1.5f;

	private GameObject dummyTarget;
	string currentPrompt;
	Vector3 lastPosition;
	bool AbandonExplanation;




	/// <summary>
	/// Parallel lists created lazily by the properties below: prompt i belongs to behaviour i, and
	/// a null prompt keeps the previous text on screen.
	/// </summary>
	List<MonoBehaviour> _behaviors = null;
	List<string> _prompts = null;






	public static CMLevelExplainerBasic Create(CMCameraController cmcc)
	{
		CMLevelExplainerBasic toret =
			Camera.main.gameObject.AddComponent<CMLevelExplainerBasic>();


		toret.OriginalCMCC = cmcc;


		toret.OriginalCamScripTarget = toret.OriginalCMCC.target;

		toret.dummyTarget = new GameObject("CMExCaCo.duumyTarget");

		toret.OriginalCMCC.target = toret.dummyTarget.transform;


		return toret;
	}

	List<MonoBehaviour> behaviors
	{
		get
		{
			if (_behaviors == null)
			{
				_behaviors = new List<MonoBehaviour>();
			}

			return _behaviors;
		}
	}
	List<string> prompts
	{
		get
		{
			if (_prompts == null)
			{
				_prompts = new List<string>();
			}

			return _prompts;
		}
	}

	public void AddDestination(MonoBehaviour mb, string prompt = null)
	{
		behaviors.Add(mb);
		prompts.Add(prompt);
	}






	void EnaDisAll(bool enadis)
	{
		foreach (MonoBehaviour mb in behaviors)
		{
			if (mb != null)
			{
				mb.enabled = enadis;
			}
		}
	}
	/// <summary>
	/// Clamps fr to the range 0 to 1 and lerps from lastPosition, where the previous leg ended.
	/// </summary>
	void LerpTo(Vector3 newPos, float fr)
	{
		if (fr < 0)
			fr = 0;
		if (fr > 1)
			fr = 1;

		dummyTarget.transform.position =
			Vector3.Lerp(lastPosition, newPos, fr);
	}



	IEnumerator Start()
	{
		Vector3 holdGravity = Physics.gravity;
		Physics.gravity = Vector3.zero;



		AbandonExplanation = false;

		lastPosition = dummyTarget.transform.position;

		EnaDisAll(false);
		for (int count = 0; count < behaviors.Count; count++)
		{
			MonoBehaviour mb = behaviors[count];


			if (prompts[count] != null)
			{
				currentPrompt = prompts[count];
			}


			// Moves the dummy once per frame over TraverseTime seconds; if the behaviour has been
			// destroyed, the dummy holds still for that leg.
			for (float t = 0; t < TraverseTime; t += Time.deltaTime)
			{
				if (mb != null)
				{
					float fr = t / TraverseTime;

					LerpTo(mb.transform.position, fr);
				}


				yield return new WaitForSeconds(0f);
				if (AbandonExplanation)
				{
					break;
				}

			}
			if (mb != null)
			{
				LerpTo(mb.transform.position, 1f);
			}
			// Becomes the starting point of the next leg.
			lastPosition = dummyTarget.transform.position;

			if (AbandonExplanation)
			{
				break;
			}
		}


		OriginalCMCC.target = OriginalCamScripTarget;
		if (AbandonExplanation)
		{
			// When skipped, shows this text for one more TraverseTime before control returns.
			currentPrompt = "Grab The Controls...\nWe are GO!";
			yield return new WaitForSeconds(TraverseTime);
		}
		EnaDisAll(true);

		Destroy(dummyTarget);

		Physics.gravity = holdGravity;

		Destroy(this);
		yield break;
	}


	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Return))
		{
			AbandonExplanation = true;
		}
	}



	void OnGUI()
	{
		// Draws nothing while the game is paused (timeScale near zero).
		if (Time.timeScale < 1E-3)
		{
			return;
		}


		Rect rectL = new Rect(
			Screen.width * 0.1f,
			Screen.height * 0.15f,
			Screen.width * 0.8f,
			Screen.height * 0.12f);

		if (currentPrompt != null)
		{
			GUI.Label(rectL, currentPrompt, OurStyles.LABELCJ(16));
		}


		if (!AbandonExplanation)
		{
			// Full-width button along the bottom, one quarter of the screen width tall.
			rectL = new Rect(
				0,
				Screen.height - Screen.width * 0.25f,
				Screen.width,
				Screen.width * 0.25f);
			if (GUI.Button(rectL, "Okay, I get it...\nI want to play NOW!", OurStyles.BUTTONBASE(24)))
			{
				AbandonExplanation = true;
			}
		}
	}
}
