/*
 * Provides one persistent container object that global components hang off.
 */
using UnityEngine;

public class SingletonManager : MonoBehaviour {
	
	
	//Name Singleton
	const string Default_nameObjectContainer = "SingletonManager";
	//instance intance
	private static SingletonManager instance;
	//creat instance singleton
	public static void CreatureInstance()
	{
		if (instance == null)
		{
			GameObject gameObject = GameObject.Find(Default_nameObjectContainer);
			if (gameObject == null)
			{
				gameObject = new GameObject(Default_nameObjectContainer);
				instance = gameObject.AddComponent<SingletonManager>();
				DontDestroyOnLoad(instance.gameObject);
			}
			else
			{
				// An object that already has the name becomes the container.
				instance = gameObject.GetComponent<SingletonManager>();
				if (instance == null)
				{
					instance = gameObject.AddComponent<SingletonManager>();
				}
			}
		}
	}
	//singleton pattern
	public static SingletonManager Instance
	{
		get
		{
			if (instance == null)
			{
				CreatureInstance();
			}
			return instance;
		}
	}
	
	//add conponment into singleton
	public static T AddComponent<T>() where T : Component
	{
		
		// Any existing T on the container or its children is returned, so this creates at most one
		// child per component type.
		T existComponent = Instance.gameObject.GetComponentInChildren<T>();
		if (existComponent != null)
		{
			return existComponent;
		}
		System.Type type = typeof(T);
		// The new child is named after the type's full name and parented under the container.
		existComponent = new GameObject(type + "").AddComponent<T>();
		existComponent.transform.SetParent(Instance.transform);
		return existComponent;
	}
	
}
