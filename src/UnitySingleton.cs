/*
 * Keeps one UnitySingleton alive across scene loads. Instance finds or creates it on demand, and
 * Awake marks the first copy to persist and destroys any extra copy.
 */
using UnityEngine;

public class UnitySingleton : MonoBehaviour {
	
	private static UnitySingleton instance;
	
	public static UnitySingleton Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<UnitySingleton>();
				if (instance == null)
				{
					// Create GameObject
					GameObject container = new GameObject();
					container.name = typeof(UnitySingleton).Name;
					instance = container.AddComponent<UnitySingleton>();
				}
			}
			
			return instance;
		}
	}

	public virtual void Awake()
	{
		if (instance == null || instance == this)
		{
			Debug.Log("This Will Get Called One Time Only, No Matter What Happens");
			instance = this;
			DontDestroyOnLoad (gameObject);
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
