using UnityEngine;

/// <summary>
/// The one live T: found in the scene, or made on a new GameObject that is kept across scenes.
/// </summary>
public class UnitySingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if( instance == null )
			{
				instance = FindObjectOfType<T>();
			}
			if( instance == null )
			{
				GameObject go = new GameObject( typeof(T).Name );
				DontDestroyOnLoad( go );
				instance = go.AddComponent<T>();
			}
			return instance;
		}
	}
}
