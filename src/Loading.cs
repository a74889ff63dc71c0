/*
 * Loads the scene named by Global.GetInstance().loadName in the background and moves a slider and
 * a percentage text toward its progress, one percent per frame, holding scene activation until the
 * display reads 100%.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    public Slider m_Slider;
    public Text m_Text;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        // 定义显示进度条的百分比
        int displayProgress = 0;
        int toProgress = 0;
        // 开启一个异步加载场景（跳转到游戏主界面场景）的一个线程
        AsyncOperation op = SceneManager.LoadSceneAsync(Global.GetInstance().loadName);
        // 设置异步加载场景完成之前不允许跳转
        op.allowSceneActivation = false;

        // With activation held, Unity reports progress only up to 0.9, so 0.9 marks loading done;
        // for example, progress 0.45 lets the display count up to 45.
        while (op.progress < 0.9f)
        {
            toProgress = (int)(op.progress * 100);
            while (displayProgress < toProgress)
            {
                ++displayProgress;
                SetLoadingPercentage(displayProgress);
                yield return new WaitForEndOfFrame();
            }
            yield return null;
        }

        toProgress = 100;
        while (displayProgress < toProgress)
        {
            ++displayProgress;
            SetLoadingPercentage(displayProgress);
            yield return new WaitForEndOfFrame();
        }
        // 场景加载完成，允许跳转
        op.allowSceneActivation = true;
    }

    public void SetLoadingPercentage(int DisplayProgress)
    {
        // The slider takes values from 0 to 1, so 57 becomes 0.57.
        m_Slider.value = DisplayProgress * 0.01f;
        m_Text.text = (DisplayProgress).ToString() + "%";
    }
}
