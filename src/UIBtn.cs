/*
 * Start-menu buttons: one loads the Loading1 scene, one quits, and the rest switch which of the
 * start, rule and about panels is active. At start only the rule panel is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 脚本用于UIBtn的逻辑
/// </summary>

public class UIBtn : MonoBehaviour
{
    public GameObject StartUI;
    public GameObject RuleUI;
    public GameObject AboutUI;
    void Start()
    {
        RuleUI.SetActive(false);

    }

    void Update()
    {
    }
    //加载Loading1场景
    public void StartBtn()
    {

        Application.LoadLevel("Loading1");
    }//隐藏界面

    public void RuleBtn()
    {
        StartUI.SetActive(false);
        RuleUI.SetActive(true);
        
    }//逆转界面显示

    public void Return()
    {
        StartUI.SetActive(true);
        RuleUI.SetActive(false);
    }//退出游戏

    public void Exit()
    {

        Application.Quit();

    }//显示关于界面

    public void About()
    {

        // StartUI is left as it was, so the about panel shows alongside it until FanHui hides it.
        AboutUI.SetActive(true);

    }//逆转界面显示

    public void FanHui()
    {

       
        AboutUI.SetActive(false);
        StartUI.SetActive(true);
    }


}
