using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T instance;
    /// <summary>
    /// Lazy lookup falls back to the first T found in the scene when no instance has been assigned
    /// yet.
    /// </summary>
    public static T Instance { get { if (instance == null) { instance = FindObjectOfType<T>(); } return instance; } set { instance = value; } }
}
