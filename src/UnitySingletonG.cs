using UnityEngine;

/// <summary>
/// 單例元件
/// </summary>
public class UnitySingletonG<T> : MonoBehaviour where T : Component
{
	static T instance;

	/// <summary>
	/// The one instance of T, made on an object of its own that stays between scenes.
	/// </summary>
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject obj = new GameObject(typeof(T).Name);
				DontDestroyOnLoad(obj);
				instance = obj.AddComponent<T>();
			}
			return instance;
		}
	}
}
