/*
 * Moves board token "2" along a snaking eight-column path and rolls die "Num2", acting only while
 * all.Next is true. On every frame Update places the token from allNum2 before any input is read,
 * so a new count shows on the next frame. While conti.SwitchOn holds, pressing over col2 rerolls
 * each frame, and releasing over col2 adds the face, raises JianCe and clears SwitchOn. JianCe
 * then makes the count be compared against the ALL arrays BianNum, GuaNum and XiangNum, to spawn
 * prefabs on the right side or set xiang.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumTurn1 : MonoBehaviour
{
    /// <summary>
    /// Board square of this token, from 0 at the start to 63 at the finish. The initial 1 puts the
    /// token one square right of its scene position on the first frame.
    /// </summary>
    public int allNum2 = 1;//总步数
    public Sprite Num1;
    public Sprite Num2;
    public Sprite Num3;
    public Sprite Num4;
    public Sprite Num5;
    public Sprite Num6;
    public Sprite YNum11;
    public Sprite YNum22;
    public Sprite YNum33;
    public Sprite YNum44;
    public Sprite YNum55;
    public Sprite YNum66;
    /// <summary>
    /// Needs six entries; one is instantiated at random as the number object on bat and bagua
    /// squares.
    /// </summary>
    public GameObject[] YPrefabs2;
    public GameObject Right;
    public GameObject Wrong;
    public GameObject Switch1;
    public GameObject Switch2;
    public int ZZ;
    public ALL all;
    /// <summary>
    /// Raised by each accepted roll and cleared only when a landing square matches one of the ALL
    /// arrays; otherwise the square checks repeat on later frames.
    /// </summary>
    public bool JianCe;

    /// <summary>
    /// Raised on a XiangNum square and never cleared in this class.
    /// </summary>
    public bool xiang;//祥云是否存在

    public Vector3 StartPos2;
    public Conti conti;
    public Timer timer;
    public Collider col1;
    public Collider col2;
    void Start()
    {
        all = GameObject.Find("GameManager").GetComponent<ALL>();
        // Taken before the token moves, so every square offset is relative to its scene placement.
        StartPos2 = GameObject.Find("2").transform.position;
        conti = GameObject.Find("Canvas").GetComponent<Conti>();
        timer = GameObject.Find("Timer").GetComponent<Timer>();


    }


    private void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
        // Negative counts return to the start square and are clamped to 0.
        if (allNum2 <= 0)
        {
            //起点设置  
            GameObject.Find("2").transform.position = StartPos2;
            allNum2 = 0;
        }

        // Squares step by 1.14, eight to a row, and 7.98 is seven steps; square 3 here sits at x
        // 3.42.
        if (allNum2 > 0 && allNum2 <= 7)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1.14f * allNum2, 0, 0);
        }
        // Rows alternate direction and drop 1.14 each: square 8 sits at x 7.98 under square 7, and
        // square 15 at x 0.
        if (allNum2 > 7 && allNum2 <= 15)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7.98f - 1.14f * (allNum2 - 8), -1.14f, 0);
        }
        if (allNum2 > 15 && allNum2 <= 23)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1.14f * (allNum2 - 16), -2.28f, 0);
        }
        if (allNum2 > 23 && allNum2 <= 31)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7.98f - 1.14f * (allNum2 - 24), -3.42f, 0);
        }
        if (allNum2 > 31 && allNum2 <= 39)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1.14f * (allNum2 - 32), -4.56f, 0);
        }
        if (allNum2 > 39 && allNum2 <= 47)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7.98f - 1.14f * (allNum2 - 40), -5.7f, 0);
        }
        if (allNum2 > 47 && allNum2 <= 55)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(1.14f * (allNum2 - 48), -6.84f, 0);
        }
        // The strict < 63 leaves the finish to its own branch; square 60 sits at x 3.42.
        if (allNum2 > 55 && allNum2 < 63)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7.98f - 1.14f * (allNum2 - 56), -7.98f, 0);
        }
        //终点设置
        if (allNum2 == 63)
        {
            // Finish at x 0 of the last row; the End scene is requested on every frame the count
            // equals 63.
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(0, -7.98f, 0);

            Application.LoadLevel("End");

        }
        // Overshoot bounces back by the excess. From 58, a roll of 6 gives 64, which becomes 62.
        // On the next frame the token is placed at x 1.14, replacing the position set here.
        if (allNum2 > 63)
        {
            GameObject.Find("2").transform.position = StartPos2 + new Vector3(7.98f - 1.14f * (allNum2 - 63), -7.98f, 0);

            allNum2 = 63 - (allNum2 - 63);
        }

        #region 骰子数


        // Cleared by an accepted release, which blocks rolling until other code sets SwitchOn
        // again.
        if (conti.SwitchOn == true)
        {

            // Requires all.Next true, the opposite of the first token's die. Holding over col2
            // rerolls on every frame and keeps timer.timer at 20.
            if (all.Next == true && Input.GetMouseButton(0) && col2.Raycast(ray, out RaycastHit hit, 100f))
            {
                //点击计时
                timer.TimerStart = true;
                GameObject.Find("Timer").GetComponent<Text>().enabled = true;
                timer.timer = 20;

                // The upper bound 7 is exclusive, so faces run 1 to 6.
                int x = Random.Range(1, 7);


                if (x == 1)
                {
                    GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num1;
                }
                if (x == 2)
                {
                    GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num2;
                }
                if (x == 3)
                {
                    GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num3;
                }
                if (x == 4)
                {
                    GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num4;
                }
                if (x == 5)
                {
                    GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num5;
                }
                if (x == 6)
                {
                    GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite = Num6;
                }


            }
            // The face from the last held frame is used. A release off col2, or a sprite other
            // than Num1 to Num6, adds nothing and leaves SwitchOn set.
            if (all.Next == true && Input.GetMouseButtonUp(0) && col2.Raycast(ray, out RaycastHit hit1, 100f))
            {
                if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num1)
                {
                    allNum2 = allNum2 + 1;
                    JianCe = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始
                }
                if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num2)
                {
                    allNum2 = allNum2 + 2;
                    JianCe = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始

                }
                if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num3)
                {
                    allNum2 = allNum2 + 3;
                    JianCe = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始

                }
                if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num4)
                {
                    allNum2 = allNum2 + 4;
                    JianCe = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始
                }
                if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num5)
                {
                    allNum2 = allNum2 + 5;
                    JianCe = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始
                }
                if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == Num6)
                {
                    allNum2 = allNum2 + 6;
                    JianCe = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始
                }
            }
        }
        #endregion
        #region   监测+生成孔明锁+特殊格子


        // Runs in the release frame, before the bounce applied at the top of the next Update. From
        // 58, a roll of 6 checks 64 first, then 62 on the following frame if 64 matched nothing.
        if (JianCe == true)
        {

            // JianCe is only read before the loops, so a square in several arrays triggers each
            // matching block.
            for (int i = 0; i < all.BianNum.Length; i++)
            {
                // The != 0 test stops the start square from triggering.
                if (allNum2 == all.BianNum[i] && allNum2 != 0)
                {
                    Debug.Log("蝙蝠2");

                    JianCe = false;
                    Right.SetActive(false);
                    Wrong.SetActive(false);
                    // Bat squares hide Right and Wrong and show both switch objects.
                    Switch1.SetActive(true);
                    Switch2.SetActive(true);

                    // Index range 0 to 179 requires at least 180 entries in all.Prefabs. This
                    // token's pair sits on the right side, at x 5.5 and 7.5, with fixed names and
                    // sorting order 2.
                    GameObject SwitchEvent1 = Instantiate(all.Prefabs[Random.Range(0, 180)], new Vector3(5.5f, 3, 0), Quaternion.identity);
                    GameObject SwitchEventNum1 = Instantiate(YPrefabs2[Random.Range(0,6)], new Vector3(7.5f, 2.4f, 0), Quaternion.identity);
                    SwitchEventNum1.name = "SwitchNum";
                    SwitchEvent1.name = "SwitchNumWord";
                    SwitchEventNum1.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    SwitchEvent1.GetComponent<SpriteRenderer>().sortingOrder = 2;
                }
            }

            // Bagua squares spawn a similar pair named Y and YNum and leave Right and Wrong shown.
            for (int i = 0; i < all.GuaNum.Length; i++)
            {
                if (allNum2 == all.GuaNum[i] && allNum2 != 0)
                {
                    Debug.Log("八卦2");

                    GameObject Bagua = Instantiate(all.Prefabs[Random.Range(0, 180)], new Vector3(5.5f, 3, 0), Quaternion.identity);
                    GameObject BaguaNum = Instantiate(YPrefabs2[Random.Range(0, 6)], new Vector3(7.5f, 2.4f, 0), Quaternion.identity);

                    Bagua.name = "Y";
                    BaguaNum.name = "YNum";
                    Bagua.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    BaguaNum.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    JianCe = false;
                }
            }

            for (int i = 0; i < all.XiangNum.Length; i++)
            {
                if (allNum2 == all.XiangNum[i] && allNum2 != 0)
                {
                    Debug.Log("祥云2");
                    // Only the flag is set; no object is created.
                    xiang = true;
                    JianCe = false;

                }
            }

        }

        #endregion

    }

}
