/*
 * Moves board token "1" along a snaking eight-column path and rolls its die "Num1" while all.Next
 * is false. Each frame, Update first places the token from allNum1. Then, while conti.SwitchOn is
 * set, it rerolls on every frame the mouse is held over col1, and on release over col1 it adds the
 * shown face to allNum1. That release also raises JianCe1, which makes the last block compare the
 * new count against the ALL arrays BianNum, GuaNum and XiangNum, to spawn prefabs or set xiang.
 */
using UnityEngine;
using UnityEngine.UI;

public class NumTurn : MonoBehaviour
{
    /// <summary>
    /// Board square of the token: 0 is the start and 63 the finish. Starting at 1 draws the token
    /// one square right of its scene position on the first frame.
    /// </summary>
    public int allNum1 = 1;//总步数
    public Sprite Num1;
    public Sprite Num2;
    public Sprite Num3;
    public Sprite Num4;
    public Sprite Num5;
    public Sprite Num6;

    public Sprite YNum1;
    public Sprite YNum2;
    public Sprite YNum3;
    public Sprite YNum4;
    public Sprite YNum5;
    public Sprite YNum6;

    /// <summary>
    /// Needs six entries; one is picked at random whenever a bat or bagua square spawns its number
    /// object.
    /// </summary>
    public GameObject[] YPrefabs;

    public GameObject Right;
    public GameObject Wrong;
    public GameObject Switch1;
    public GameObject Switch2;
    public int ZZ;
    public ALL all;
    public Conti conti;
    public Timer timer;

    /// <summary>
    /// Raised by each accepted roll and cleared only when the count matches an entry in one of the
    /// ALL arrays, so on a plain square the checks keep running on later frames.
    /// </summary>
    public bool JianCe1;

    public Vector3 StartPos1;
    /// <summary>
    /// Set true on a XiangNum square; nothing in this class resets it.
    /// </summary>
    public bool xiang;//祥云是否存在

    public Collider col1;
    public Collider col2;
    void Start()
    {
        all = GameObject.Find("GameManager").GetComponent<ALL>();
        // Read before any movement, so every offset in Update is measured from the token's scene
        // placement.
        StartPos1 = GameObject.Find("1").transform.position;
        conti = GameObject.Find("Canvas").GetComponent<Conti>();
        timer= GameObject.Find("Timer").GetComponent<Timer>();
    }


    private void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
        // Counts at or below zero snap back to the start and are clamped to 0.
        if (allNum1 <= 0)
        {
            //起点设置
            GameObject.Find("1").transform.position = StartPos1;
            allNum1 = 0;
        }

        // Squares are 1.14 apart with eight to a row, so 7.98 is seven squares; the first row runs
        // right, and square 7 sits at x 7.98.
        if(allNum1>0 && allNum1 <= 7)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1.14f * allNum1, 0, 0);
        }
        // The next row runs back leftward one square lower: square 8 sits under square 7 at x
        // 7.98, and square 15 reaches x 0. Later rows alternate direction the same way, each 1.14
        // lower.
        if (allNum1 > 7 && allNum1<=15)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7.98f - 1.14f * (allNum1 - 8), -1.14f, 0);
        }
        if (allNum1 > 15 && allNum1 <= 23)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1.14f * (allNum1 - 16), -2.28f, 0);
        }
        if (allNum1 > 23 && allNum1 <= 31)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7.98f - 1.14f * (allNum1 - 24), -3.42f, 0);
        }
        if (allNum1 > 31 && allNum1 <= 39)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1.14f * (allNum1 - 32), -4.56f, 0);
        }
        if (allNum1 > 39 && allNum1 <= 47)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7.98f - 1.14f * (allNum1 - 40), -5.7f, 0);
        }
        if (allNum1 > 47 && allNum1 <= 55)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(1.14f * (allNum1 - 48), -6.84f, 0);
        }
        // Uses < 63 so the finish gets its own branch; square 62 lands at x 1.14.
        if (allNum1 > 55 && allNum1 < 63)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7.98f - 1.14f * (allNum1 - 56), -7.98f, 0);
        }
        //终点设置
        if (allNum1 == 63)
        {
            // The finish sits at x 0 of the last row, and the End scene is requested on every
            // frame the count stays at 63.
            GameObject.Find("1").transform.position = StartPos1+ new Vector3(0,-7.98f , 0);

            Application.LoadLevel("End");

        }
        // An overshoot bounces back by the excess. From 60, a roll of 5 gives 65, which becomes 63
        // - 2 = 61. On the next frame the 56 to 62 branch places the token at x 2.28, overwriting
        // the position set here.
        if (allNum1 > 63)
        {
            GameObject.Find("1").transform.position = StartPos1 + new Vector3(7.98f - 1.14f * (allNum1 - 63), -7.98f, 0);

            allNum1 = 63 - (allNum1 - 63);
        }

        #region 骰子数


        // An accepted release clears SwitchOn, so no new roll can start until other code sets it
        // again.
        if (conti.SwitchOn == true)
        {
            // Runs on every frame the button is held over col1, so the face keeps changing and
            // timer.timer is held at 20 until release.
            if (all.Next == false && Input.GetMouseButton(0) && col1.Raycast(ray,out RaycastHit hit, 100f))
            {
                //点击计时
                timer.TimerStart = true;
                GameObject.Find("Timer").GetComponent<Text>().enabled = true;
                timer.timer = 20;

                // Integer Random.Range excludes its upper bound, giving 1 to 6.
                int x = Random.Range(1, 7);


                if (x == 1)
                {
                    GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num1;
                }
                if (x == 2)
                {
                    GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num2;
                }
                if (x == 3)
                {
                    GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num3;
                }
                if (x == 4)
                {
                    GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num4;
                }
                if (x == 5)
                {
                    GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num5;
                }
                if (x == 6)
                {
                    GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite = Num6;
                }


            }
            // GetMouseButton is already false on the release frame, so the face from the last held
            // frame counts. Releasing outside col1 leaves SwitchOn set and adds nothing.
            if (all.Next == false && Input.GetMouseButtonUp(0)&& col1.Raycast(ray, out RaycastHit hit1, 100f))
            {
                // Faces are matched by sprite reference; a renderer holding any other sprite adds
                // nothing.
                if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num1)
                {
                    allNum1 = allNum1 + 1;
                    JianCe1 = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始
                }
                if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num2)
                {
                    allNum1 = allNum1 + 2;
                    JianCe1 = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始

                }
                if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num3)
                {
                    allNum1 = allNum1 + 3;
                    JianCe1 = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始

                }
                if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num4)
                {
                    allNum1 = allNum1 + 4;
                    JianCe1 = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始
                }
                if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num5)
                {
                    allNum1 = allNum1 + 5;
                    JianCe1 = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始
                }
                if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == Num6)
                {
                    allNum1 = allNum1 + 6;
                    JianCe1 = true;
                    Right.SetActive(true);
                    Wrong.SetActive(true);
                    conti.SwitchOn = false;
                    timer.TimerStart = true;//计时开始
                }
            }
        }
        #endregion
        #region   监测+生成孔明锁+特殊格子

        // Runs in the same frame as the release, before the next frame's overshoot bounce. A count
        // of 65 is checked first, and if it matches nothing, 61 is checked on the following frame.
        if (JianCe1 == true)
        {

            for (int i = 0; i < all.BianNum.Length; i++)
            {
                // The != 0 test keeps the start square from ever triggering.
                if (allNum1 == all.BianNum[i] && allNum1!=0)
                {
                    Debug.Log("蝙蝠1");
                    JianCe1 = false;
                    Right.SetActive(false);
                    Wrong.SetActive(false);
                    // Bat squares swap the Right and Wrong objects for the two switch objects.
                    Switch1.SetActive(true);
                    Switch2.SetActive(true);

                    // Random.Range(0, 180) yields indices 0 to 179, so all.Prefabs must hold at
                    // least 180 entries. Both objects go to the left side under fixed names and
                    // draw at sorting order 2.
                    GameObject SwitchEvent = Instantiate(all.Prefabs[Random.Range(0, 180)], new Vector3(-7.5f, 3, 0), Quaternion.identity);
                    GameObject SwitchEventNum = Instantiate(YPrefabs[Random.Range(0, 6)], new Vector3(-5.5f, 2.4f, 0), Quaternion.identity);
                    SwitchEventNum.name = "SwitchNum";
                    SwitchEvent.name = "SwitchNumWord";
                    SwitchEventNum.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    SwitchEvent.GetComponent<SpriteRenderer>().sortingOrder = 2;
                }
            }

            // JianCe1 is only read before the loops, so a square listed in several arrays runs
            // every matching block.
            for (int i = 0; i < all.GuaNum.Length; i++)
            {
                // Spawns the same kind of pair as a bat square, but named Y and YNum, and leaves
                // Right and Wrong visible.
                if (allNum1 == all.GuaNum[i]&& allNum1 != 0)
                {
                    Debug.Log("八卦1");

                    GameObject Bagua = Instantiate(all.Prefabs[Random.Range(0, 180)], new Vector3(-7.5f, 3, 0), Quaternion.identity);
                    GameObject BaguaNum = Instantiate(YPrefabs[Random.Range(0, 6)], new Vector3(-5.5f, 2.4f, 0), Quaternion.identity);

                    Bagua.name = "Y";
                    BaguaNum.name = "YNum";
                    Bagua.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    BaguaNum.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    JianCe1 = false;
                }
            }

            for (int i = 0; i < all.XiangNum.Length; i++)
            { 
                if (allNum1 == all.XiangNum[i] && allNum1 != 0)
                {
                    Debug.Log("祥云1");

                    // Only the flag changes here; nothing is spawned.
                    xiang = true;
                    JianCe1 = false;

                }
            }
        }


        #endregion




    }

}
