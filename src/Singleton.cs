using UnityEngine;

/// <summary>
/// One live instance of T, kept across scene loads. Reading Instance when none exists creates a
/// GameObject holding one; a T placed in a scene takes the place in its Awake, and a second copy
/// destroys itself there.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameObject { name = typeof(T).Name }.AddComponent<T>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this as T;
        DontDestroyOnLoad(this.gameObject);
    }
}
