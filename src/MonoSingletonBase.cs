/*
 * Lazily resolves one instance of T: an existing component found in the scene, or else a new
 * GameObject named after the type that carries a fresh T; subclasses must supply Init.
 */
using UnityEngine;

public abstract class MonoSingletonBase<T> : MonoBehaviour where T : MonoBehaviour {

    private static T instance;

    public static T Instance{
        get{
            if (instance == null){
                instance = FindObjectOfType<T>();
                if (instance == null){
                    GameObject singletonT = new GameObject();
                    singletonT.name = "(Singleton)" + typeof(T).ToString();

                    instance = singletonT.AddComponent<T>();
                }
            }

            return instance;
        }
    }

    public abstract void Init();
}
