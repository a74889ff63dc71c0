/*
 * Keeps one shared Global, created on the first GetInstance call; loadName defaults to Main.
 */
using UnityEngine;

public class Global : MonoBehaviour
{
    private static Global instance;

    public string loadName = "Main";

    public static Global GetInstance()
    {
        if (ReferenceEquals(instance, null))
        {
            instance = new Global();
        }
        return instance;
    }
}
