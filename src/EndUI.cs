using UnityEngine;

/// <summary>
/// Button handlers for the end screen.
/// </summary>
public class EndUI : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }//跳转至开始结算界面脚本
    public void Restart()
    {

        // Reloads "Main", which resets all scene state, scores included.
        Application.LoadLevel("Main");
    }//退出结算界面脚本
    public void Exit()
    { Application.Quit();
     
    }
}
