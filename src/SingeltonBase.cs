using UnityEngine;

/// <summary>
/// Base of the managers: Instance is the T of the scene, or a new GameObject with a T when the
/// scene has none. The cached one is looked up again once it has been destroyed.
/// </summary>
public class SingeltonBase<T> : MonoBehaviour where T : MonoBehaviour {

	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType<T>();
				if (instance == null) {
					instance = new GameObject(typeof(T).Name).AddComponent<T>();
				}
			}
			return instance;
		}
	}
}
