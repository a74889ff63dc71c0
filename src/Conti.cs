/*
 * Handles four on-screen buttons: every frame it casts a ray from the mouse and, when the left
 * button is released over the Right, Wrong, Switch1 or Switch2 collider, runs that button's
 * handler. Each handler hides and stops the timer, closes QiuZhuPlane, flips all.Next and swaps
 * which of Num1 and Num2 is drawn larger. Wrong and Switch1 then change num1.allNum1 or
 * num2.allNum2 by the value shown on a number sprite and raise that object's JianCe1 or JianCe
 * flag, while Right and Switch2 change no score. The marker objects Y, YNum, SwitchNum and
 * SwitchNumWord are destroyed as each click is handled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Conti : MonoBehaviour
{//本脚本用来判断音频还有关卡的切换
    public ALL all;//判断哪个字
    public NumTurn num1;//判断音频是否和棋盘匹配：如果匹配，棋盘向下走一个并有显示个数（在第二关的脚本里面），反之则显示和第二关一样文件
    public NumTurn1 num2;//判断音频是否和棋盘匹配：如果匹配，棋盘向上走一个并有显示个数（在第二关的脚本里面），反之则显示和第一关一样文件
    public Timer timer;
    /// <summary>
    /// Stand for the values 1 to 6 when compared with the sprite on Num1, YNum or SwitchNum while
    /// all.Next is false; a match means the very same sprite asset, not a similar image.
    /// </summary>
    public Sprite Num1, Num2, Num3, Num4, Num5, Num6;
    /// <summary>
    /// Same role for values 1 to 6 on the Num2 side, used while all.Next is true.
    /// </summary>
    public Sprite Num11, Num22, Num33, Num44, Num55, Num66;
    public GameObject Right, Wrong, Switch1, Switch2;
    public GameObject QiuZhuPlane;
    /// <summary>
    /// Each collider is tested alone against the mouse ray; the GameObjects above are what gets
    /// hidden after a click.
    /// </summary>
    public Collider colRight, colWrong, colSwitch1, colSwitch2;
    /// <summary>
    /// Set by Right, Wrong and Switch2 clicks; Switch1 leaves it unchanged.
    /// </summary>
    public bool isRight = true;
    /// <summary>
    /// Every click handler here sets it back to true.
    /// </summary>
    public bool SwitchOn = true;//判断按钮是否交换，是的话可以向下走，不是的话向下走的操作
    void Start()
    {
        // Lookups are by GameObject name, so GameManager, Num1, Num2 and Timer must exist in the
        // scene; otherwise Find returns null and GetComponent throws here.
        all = GameObject.Find("GameManager").GetComponent<ALL>();
        num1 = GameObject.Find("Num1").GetComponent<NumTurn>();
        num2 = GameObject.Find("Num2").GetComponent<NumTurn1>();
        timer = GameObject.Find("Timer").GetComponent<Timer>();
    }

    // Update is called once per frame
    void Update()
    {
        // The ray is rebuilt every frame from the pointer; Collider.Raycast checks only that one
        // collider within 100 units, so each button is tested independently.
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;//检测对象是否碰撞
        // GetMouseButtonUp is true only in the frame the left button is released, so one click
        // runs a handler once. The four checks are separate ifs, so if two colliders overlapped
        // under the pointer, both handlers would run in this order and each would flip all.Next.
        if (colRight.Raycast(ray, out hit, 100) && Input.GetMouseButtonUp(0))//碰撞块
        {
            GameObject.Find("Timer").GetComponent<Text>().enabled = false;//关闭计时器
            timer.TimerStart = false;
            // QiuZhuPlane is closed on every button press so it never stays open across a flip of
            // all.Next.
            if (QiuZhuPlane.activeSelf)
            {
                QiuZhuPlane.SetActive(false);
            }
            isRight = true;
            // When Next is false it becomes true and Num2 is drawn at 0.8 with Num1 at 0.6; the
            // else branch sets it false and reverses the sizes. Both branches reset SwitchOn and
            // hide Right and Wrong.
            if (all.Next == false)//判断是哪一关的
            {
                all.Next = true;
                GameObject.Find("Num2").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num1").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                SwitchOn = true;
                Right.SetActive(false);
                Wrong.SetActive(false);
            }
            else
            {
                all.Next = false;
                GameObject.Find("Num1").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num2").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                SwitchOn = true;
                Right.SetActive(false);
                Wrong.SetActive(false);
            }
            //这个判断是为了判断转换次数不对的时候依然可以转到下一关
            if (GameObject.Find("YNum") != null)
            {
                Destroy(GameObject.Find("Y").gameObject);
                Destroy(GameObject.Find("YNum").gameObject);
            }
            num1.xiang = false;//为了让第一次不执行
            num2.xiang = false;//为了让第一次不执行
        }
        // Wrong subtracts the shown value from allNum1 when Next was false and from allNum2 when
        // it was true.
        if (colWrong.Raycast(ray, out hit, 100) && Input.GetMouseButtonUp(0))//碰撞块
        {
            GameObject.Find("Timer").GetComponent<Text>().enabled = false;//关闭计时器
            timer.TimerStart = false;
            if (QiuZhuPlane.activeSelf)
            {
                QiuZhuPlane.SetActive(false);
            }
            isRight = false;
            if (all.Next == false)//判断是哪一关的
            {
                all.Next = true;
                GameObject.Find("Num2").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num1").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                SwitchOn = true;
                // With no YNum present, the value comes from the sprite on Num1 itself.
                if (GameObject.Find("YNum") == null)//这个判断是为了判断转换次数不对的时候依然可以转到下一关
                {

                    // Each if compares the sprite with one of Num1..Num6 and subtracts that value;
                    // with six distinct sprites at most one matches, and if none matches, allNum1
                    // and JianCe1 stay unchanged. Example: Num1 showing Num3 with allNum1 at 10
                    // leaves 7.
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num1)
                    {
                        num1.allNum1 = num1.allNum1 - 1;
                        num1.JianCe1 = true;
                        // When xiang is set the subtraction is undone, so allNum1 ends where it
                        // began (10 - 3 + 3 = 10) while JianCe1 still stays true; xiang is cleared
                        // on both paths.
                        if (num1.xiang)
                        {
                            num1.allNum1 = num1.allNum1 + 1;
                            num1.xiang = false;
                        }
                        else
                        {
                            num1.xiang = false;
                        }

                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num2)
                    {
                        num1.allNum1 = num1.allNum1 - 2;
                        num1.JianCe1 = true;
                        if (num1.xiang)
                        {
                            num1.allNum1 = num1.allNum1 + 2;
                            num1.xiang = false;
                        }
                        else
                        {
                            num1.xiang = false;
                        }

                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num3)
                    {
                        num1.allNum1 = num1.allNum1 - 3;
                        num1.JianCe1 = true;
                        if (num1.xiang)
                        {
                            num1.allNum1 = num1.allNum1 + 3;
                            num1.xiang = false;
                        }
                        else
                        {
                            num1.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num4)
                    {
                        num1.allNum1 = num1.allNum1 - 4;
                        num1.JianCe1 = true;
                        if (num1.xiang)
                        {
                            num1.allNum1 = num1.allNum1 + 4;
                            num1.xiang = false;
                        }
                        else
                        {
                            num1.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num5)
                    {
                        num1.allNum1 = num1.allNum1 - 5;
                        num1.JianCe1 = true;
                        if (num1.xiang)
                        {
                            num1.allNum1 = num1.allNum1 + 5;
                            num1.xiang = false;
                        }
                        else
                        {
                            num1.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num6)
                    {
                        num1.allNum1 = num1.allNum1 - 6;
                        num1.JianCe1 = true;
                        if (num1.xiang)
                        {
                            num1.allNum1 = num1.allNum1 + 6;
                            num1.xiang = false;
                        }
                        else
                        {
                            num1.xiang = false;
                        }
                    }
                }
                else//这个判断是为了判断转换次数不对的时候依然可以转到下一关
                {
                    // With YNum present its sprite sets the value and xiang is not read, so the
                    // full amount is taken; for example YNum showing Num5 takes 5 from allNum1.
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num1)
                    {
                        num1.allNum1 = num1.allNum1 - 1;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num2)
                    {
                        num1.allNum1 = num1.allNum1 - 2;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num3)
                    {
                        num1.allNum1 = num1.allNum1 - 3;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num4)
                    {
                        num1.allNum1 = num1.allNum1 - 4;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num5)
                    {
                        num1.allNum1 = num1.allNum1 - 5;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num6)
                    {
                        num1.allNum1 = num1.allNum1 - 6;
                        num1.JianCe1 = true;
                    }
                    // Y and YNum are removed together once their value is applied, so a click in a
                    // later frame finds neither and falls back to the Num1 sprite.
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);
                }
                // Any Y and YNum pair still found is removed before the buttons are hidden.
                if (GameObject.Find("YNum") != null)
                {
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);
                }
                Right.SetActive(false);
                Wrong.SetActive(false);
                num1.xiang = false;//为了让第一次不执行
                num2.xiang = false;//为了让第一次不执行
            }
            else
            {
                // Same steps for the Num2 side: values come from Num11..Num66, change allNum2 and
                // raise JianCe instead of JianCe1.
                all.Next = false;
                GameObject.Find("Num1").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num2").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                SwitchOn = true;
                if (GameObject.Find("YNum") == null)//判断转换次数不对的时候依然可以转到下一关
                {
                    // Example: Num2 showing Num22 with allNum2 at 8 leaves 6, or stays at 8 if
                    // num2.xiang was set.
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num11)
                    {
                        num2.allNum2 = num2.allNum2 - 1;
                        num2.JianCe = true;
                        if (num2.xiang)
                        {
                            num2.allNum2 = num2.allNum2 + 1;
                            num2.xiang = false;
                        }
                        else
                        {
                            num2.xiang = false;
                        }


                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num22)
                    {
                        num2.allNum2 = num2.allNum2 - 2;
                        num2.JianCe = true;
                        if (num2.xiang)
                        {
                            num2.allNum2 = num2.allNum2 + 2;
                            num2.xiang = false;
                        }
                        else
                        {
                            num2.xiang = false;
                        }


                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num33)
                    {
                        num2.allNum2 = num2.allNum2 - 3;
                        num2.JianCe = true;
                        if (num2.xiang)
                        {
                            num2.allNum2 = num2.allNum2 + 3;
                            num2.xiang = false;
                        }
                        else
                        {
                            num2.xiang = false;
                        }


                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num44)
                    {
                        num2.allNum2 = num2.allNum2 - 4;
                        num2.JianCe = true;
                        if (num2.xiang)
                        {
                            num2.allNum2 = num2.allNum2 + 4;
                            num2.xiang = false;
                        }
                        else
                        {
                            num2.xiang = false;
                        }


                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num55)
                    {
                        num2.allNum2 = num2.allNum2 - 5;
                        num2.JianCe = true;
                        if (num2.xiang)
                        {
                            // Here xiang is cleared before the value is added back; the order does
                            // not change the result, still no net change to allNum2.
                            num2.xiang = false;
                            num2.allNum2 = num2.allNum2 + 5;
                        }
                        else
                        {
                            num2.xiang = false;
                        }

                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num66)
                    {
                        num2.allNum2 = num2.allNum2 - 6;
                        num2.JianCe = true;
                        if (num2.xiang)
                        {
                            num2.xiang = false;
                            num2.allNum2 = num2.allNum2 + 6;
                        }
                        else
                        {
                            num2.xiang = false;
                        }


                    }
                }
                else//判断转换次数不对的时候依然可以转到下一关
                {
                    // As on the Num1 side, a present YNum overrides the Num2 sprite and the full
                    // value is taken whatever xiang holds.
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num11)
                    {
                        num2.allNum2 = num2.allNum2 - 1;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num22)
                    {
                        num2.allNum2 = num2.allNum2 - 2;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num33)
                    {
                        num2.allNum2 = num2.allNum2 - 3;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num44)
                    {
                        num2.allNum2 = num2.allNum2 - 4;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num55)
                    {
                        num2.allNum2 = num2.allNum2 - 5;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == Num66)
                    {
                        num2.allNum2 = num2.allNum2 - 6;
                        num2.JianCe = true;
                    }
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);

                }
                if (GameObject.Find("YNum") != null)
                {
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);
                }
                Right.SetActive(false);
                Wrong.SetActive(false);
                num1.xiang = false;//为了让第一次不执行
                num2.xiang = false;//为了让第一次不执行
            }
            // These clears run after both branches of the Wrong handler.
            num1.xiang = false;//为了让第一次不执行
            num2.xiang = false;//为了让第一次不执行
        }
        // Switch1 adds the value shown on SwitchNum to the score of the side being left and,
        // unlike the other three handlers, does not touch isRight.
        if (colSwitch1.Raycast(ray, out hit, 100) && Input.GetMouseButtonUp(0))//碰撞块
        {
            GameObject.Find("Timer").GetComponent<Text>().enabled = false;//关闭计时器
            timer.TimerStart = false;
            if (QiuZhuPlane.activeSelf)
            {
                QiuZhuPlane.SetActive(false);
            }
            if (all.Next == false)//判断是哪一关的
            {
                all.Next = true;
                GameObject.Find("Num2").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num1").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                SwitchOn = true;
                // Example: SwitchNum showing Num4 raises allNum1 by 4, say from 7 to 11; if no
                // sprite matches, allNum1 and JianCe1 stay as they were.
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num1)
                {
                    num1.allNum1 = num1.allNum1 + 1;
                    num1.JianCe1 = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num2)
                {
                    num1.allNum1 = num1.allNum1 + 2;
                    num1.JianCe1 = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num3)
                {
                    num1.allNum1 = num1.allNum1 + 3;
                    num1.JianCe1 = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num4)
                {
                    num1.allNum1 = num1.allNum1 + 4;
                    num1.JianCe1 = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num5)
                {
                    num1.allNum1 = num1.allNum1 + 5;
                    num1.JianCe1 = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num6)
                {
                    num1.allNum1 = num1.allNum1 + 6;
                    num1.JianCe1 = true;
                }
                // SwitchNum and SwitchNumWord are found by name and must exist when Switch1 is
                // clicked, or these Destroy lines throw; the comparisons above need SwitchNum too.
                Destroy(GameObject.Find("SwitchNum").gameObject);
                Destroy(GameObject.Find("SwitchNumWord").gameObject);
                Switch1.SetActive(false);
                Switch2.SetActive(false);
            }
            else
            {
                all.Next = false;
                GameObject.Find("Num1").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num2").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                SwitchOn = true;
                // Num2-side counterpart: SwitchNum is compared with Num11..Num66, the value is
                // added to allNum2 and JianCe is raised.
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num11)
                {
                    num2.allNum2 = num2.allNum2 + 1;
                    num2.JianCe = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num22)
                {
                    num2.allNum2 = num2.allNum2 + 2;
                    num2.JianCe = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num33)
                {
                    num2.allNum2 = num2.allNum2 + 3;
                    num2.JianCe = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num44)
                {
                    num2.allNum2 = num2.allNum2 + 4;
                    num2.JianCe = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num55)
                {
                    num2.allNum2 = num2.allNum2 + 5;
                    num2.JianCe = true;
                }
                if (GameObject.Find("SwitchNum").GetComponent<SpriteRenderer>().sprite == Num66)
                {
                    num2.allNum2 = num2.allNum2 + 6;
                    num2.JianCe = true;
                }
                Destroy(GameObject.Find("SwitchNum").gameObject);
                Destroy(GameObject.Find("SwitchNumWord").gameObject);
            }
            // Both switch buttons are hidden whichever side was active.
            Switch1.SetActive(false);
            Switch2.SetActive(false);
        }
        // Switch2 flips the side and removes the SwitchNum markers without changing any score;
        // isRight becomes true.
        if (colSwitch2.Raycast(ray, out hit, 100) && Input.GetMouseButtonUp(0))//碰撞块
        {
            GameObject.Find("Timer").GetComponent<Text>().enabled = false;//关闭计时器
            timer.TimerStart = false;
            if (QiuZhuPlane.activeSelf)
            {
                QiuZhuPlane.SetActive(false);
            }
            isRight = true;
            if (all.Next == false)//判断是哪一关的
            {
                all.Next = true;
                GameObject.Find("Num2").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num1").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                SwitchOn = true;
                Switch1.SetActive(false);
                Switch2.SetActive(false);
                // Unlike Switch1 no sprite is read here, so only the existence of SwitchNum and
                // SwitchNumWord is required.
                Destroy(GameObject.Find("SwitchNum").gameObject);
                Destroy(GameObject.Find("SwitchNumWord").gameObject);
            }
            else
            {
                all.Next = false;
                GameObject.Find("Num1").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num2").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                SwitchOn = true;
                Switch1.SetActive(false);
                Switch2.SetActive(false);
                Destroy(GameObject.Find("SwitchNum").gameObject);
                Destroy(GameObject.Find("SwitchNumWord").gameObject);
            }
        }
    }
    public void OnButton()//按钮选择
    {
    }
}
