using UnityEngine;

//Singleton Class
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    //GameObject to store the instance
    private static T _instance;

    //Return Instance.
    public static T Instance
    {
        // Unity's null check treats a destroyed object as null, so a destroyed instance is looked
        // up or created again.
        get
        {
            //Si la instancia no existe
            if (_instance == null)
            {
                //Buscamos el Gamemanager
                _instance = FindObjectOfType<T>();
                //Si no se ha encontrado, creamos un nuevo GameManager con dicho nombre y lo añadimos.
                if (_instance == null)
                {
                    // A created instance is named after the type. Its Awake runs inside
                    // AddComponent, which registers it and keeps it across scene loads.
                    GameObject go = new GameObject(typeof(T).Name);
                    _instance = go.AddComponent<T>();
                }
            }

            return _instance;
        }
    }

    //Generic awake for singletons
    public virtual void Awake()
    {
        //If doesnt exists, or the getter already stored this object
        if (_instance == null || _instance == this)
        {
            _instance = this as T;
            DontDestroyOnLoad(this.gameObject);
        }
        //In game Instance exists, we destroy the calling object
        else
        {
            // A second copy destroys its whole GameObject, not just this component, so any other
            // components on it go too.
            Destroy(this.gameObject);
        }
    }
}
