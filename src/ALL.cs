/*
 * Lays out an 8×8 board of randomly chosen prefab tiles when the scene starts, parenting each to
 * the Board object at sorting order 2 and naming it X plus its prefab index. Each cell picks one
 * of three consecutive prefabs from a window that moves up by three per cell. Cells whose index
 * falls in one of three fixed sets have their running tile number stored in BianNum, XiangNum or
 * GuaNum, and children keeps every chosen index. Next is the flag Conti reads and flips.
 */
using UnityEngine;

public class ALL : MonoBehaviour
{//本脚本用于判断是哪一个字
    public GameObject[] Prefabs;//预设体
    /// <summary>
    /// zz is the start of the current three-prefab window; dd is the index picked from it for the
    /// cell being placed.
    /// </summary>
    public int zz = 0;
    public int dd = 0;
    /// <summary>
    /// Counts placed tiles, so starting from 0 it equals 8*i+j for the current cell.
    /// </summary>
    public int Name = 0;
    /// <summary>
    /// These arrays must be sized in the Inspector to hold every match; each paired counter is the
    /// next free slot.
    /// </summary>
    public int[] BianNum;
    public int BianNumnum = 0;
    public int[] XiangNum;
    public int XiangNumnum = 0;
    public int[] GuaNum;
    public int GuaNumnum = 0;
    public bool Next = true;
    public int[] children;
    void Start()
    {
        GameObject.Find("Num1").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        GameObject.Find("Num2").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
        // Integer Random.Range excludes its upper bound, so zz starts somewhere in
        // 0..Prefabs.Length-3.
        zz = Random.Range(0, Prefabs.Length - 2);//随机生成哪一个字
        for (int i = 0; i < 8; i++)
        {
            for (int j = 0; j < 8; j++)
            {
                // dd is zz, zz+1 or zz+2. Example: zz=276 gives dd in 276..278, then zz becomes
                // 279, which is over 277 and wraps to 0.
                dd = Random.Range(zz, zz + 3);
                if (i == 0 || i == 2 || i == 4 || i == 6)//偶数行
                {
                    GameObject go = Instantiate(Prefabs[dd], new Vector3(-4.59f + 1.15f * j, 4.59f - 1.15f * i, 0), Quaternion.identity);

                    go.transform.parent = GameObject.Find("Board").transform;
                    go.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    go.name = "X" + dd.ToString();
                    // The running tile number Name is recorded, not the prefab index dd.
                    if (dd == 190 || dd == 191 || dd == 192)
                    {
                        BianNum[BianNumnum] = Name;
                        BianNumnum++;
                    }
                    if (dd == 210 || dd == 211 || dd == 212 || dd == 289 || dd == 293 || dd == 294)
                    {
                        XiangNum[XiangNumnum] = Name;
                        XiangNumnum++;
                    }
                    if (dd == 280 || dd == 281 || dd == 282 || dd == 225 || dd == 226 || dd == 227)
                    {
                        GuaNum[GuaNumnum] = Name;
                        GuaNumnum++;
                    }
                    zz = zz + 3;
                    if (zz > 277)
                    {
                        zz = 0;
                    }
                    Name++;
                    // Indexed by loop position, so on odd rows j=0 is the rightmost tile on
                    // screen.
                    children[8 * i + j] = dd;
                }
                if (i == 1 || i == 3 || i == 5 || i == 7)//奇数行
                {
                    // Odd rows start at x=3.46, where even rows end (-4.59+1.15*7), and run
                    // leftward, so the board is filled in a snake order.
                    GameObject go2 = Instantiate(Prefabs[dd], new Vector3(3.4599996f - 1.15f * j, 4.59f - 1.15f * i, 0), Quaternion.identity);
                    go2.transform.parent = GameObject.Find("Board").transform;
                    go2.GetComponent<SpriteRenderer>().sortingOrder = 2;
                    go2.name = "X" + dd.ToString();
                    if (dd == 190 || dd == 191 || dd == 192)
                    {
                        BianNum[BianNumnum] = Name;
                        BianNumnum++;
                    }
                    if (dd == 210 || dd == 211 || dd == 212 || dd == 289 || dd == 293 || dd == 294)
                    {
                        XiangNum[XiangNumnum] = Name;
                        XiangNumnum++;
                    }
                    if (dd == 280 || dd == 281 || dd == 282 || dd == 225 || dd == 226 || dd == 227)
                    {
                        GuaNum[GuaNumnum] = Name;
                        GuaNumnum++;
                    }
                    zz = zz + 3;
                    if (zz > 277)
                    {
                        zz = 0;
                    }
                    Name++;
                    children[8 * i + j] = dd;
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
