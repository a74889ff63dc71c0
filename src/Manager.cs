using UnityEngine;
using UnityEngine.UI;
public class Manager : MonoBehaviour {
    public GameObject UIPlane;//UI切换

    public Sprite ChangeAAA;

    public Sprite ChangeAAAAA;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Reloading the scene does not reset Time.timeScale, so a pause is ended here first.
    /// </summary>
    public void ReStart()//重新开始游戏脚本
    {
        Time.timeScale = 1;

        Application.LoadLevel ("Main");
    }//退出游戏脚本

    public void Quit()
    {

        Application.Quit();
    }//返回主界面

    public void Return()
    {
        Time.timeScale = 1;

        Application.LoadLevel("StartUI");
    }//隐藏界面

    /// <summary>
    /// Toggles the pause panel. While it is shown, timeScale is 0 and the button's sprite changes.
    /// Timer also checks this panel to hold its countdown.
    /// </summary>
    public void ChangeA()
    {
        if (UIPlane.activeSelf == false)
        {
            Time.timeScale = 0;
            UIPlane.SetActive(true);
            // The button must be named "ChangeA" in the scene, or this lookup fails.
            GameObject.Find("ChangeA").GetComponent<Image>().sprite = ChangeAAA;

        }
        else
        {
            Time.timeScale = 1;
            UIPlane.SetActive(false);
            GameObject.Find("ChangeA").GetComponent<Image>().sprite = ChangeAAAAA;


        }


    }

    


}
