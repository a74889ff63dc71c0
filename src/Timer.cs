/*
 * Runs a per-turn countdown for two alternating number sides and, when it runs out, settles the
 * turn through Wrong1. Update lowers timer only while TimerStart is set and the pause panel is
 * hidden, and writes whole seconds to the text on t. Wrong1 works on state shared with Conti, ALL,
 * NumTurn and NumTurn1, which Start finds by name. ALL.Next chooses which side is charged, then
 * flips to hand the turn to the other side. That side's total is lowered by the face value of the
 * shown sprite, and the Right/Wrong or Switch panels and their temporary objects are cleared.
 */
using UnityEngine;
using UnityEngine.UI;

//“Timer”脚本
public class Timer : MonoBehaviour
{
    /// <summary>
    /// Object whose Text component shows the remaining seconds.
    /// </summary>
    public GameObject t;

    /// <summary>
    /// Seconds left in the countdown; Update lowers it by Time.deltaTime on each running frame, and
    /// nothing in this class sets it back.
    /// </summary>
    public float timer = 20f;

    /// <summary>
    /// Gate for the countdown; both Update and Wrong1 clear it, so it must be set again before
    /// another count runs.
    /// </summary>
    public bool TimerStart;

    /// <summary>
    /// These four are replaced in Start by lookups on fixed object names, so values assigned in the
    /// Inspector are overwritten.
    /// </summary>
    public Conti conti;

    public ALL all;
    public NumTurn num1;
    public NumTurn1 num2;

    /// <summary>
    /// Panels whose active state selects Wrong1's branches: Wrong active runs the penalty path, and
    /// Switch2 active runs the swap path.
    /// </summary>
    public GameObject Right;
    public GameObject Wrong;

    public GameObject Switch1;
    public GameObject Switch2;

    /// <summary>
    /// Pause panel; while it is active the countdown is frozen, on top of any Time.timeScale pause.
    /// </summary>
    public GameObject UIPlane;//暂停面板

    // Use this for initialization
    void Start()
    {
        // GameObject.Find returns null when no active object has the name, so a missing or
        // inactive Canvas, GameManager, Num1 or Num2 makes these lines throw.
        conti = GameObject.Find("Canvas").GetComponent<Conti>();
        all = GameObject.Find("GameManager").GetComponent<ALL>();
        num1 = GameObject.Find("Num1").GetComponent<NumTurn>();
        num2 = GameObject.Find("Num2").GetComponent<NumTurn1>();
    }

    // Update is called once per frame
    void Update()
    {
        // The countdown only moves while no pause panel is shown.
        if (TimerStart==true&&UIPlane.activeSelf==false)
        {
            // Once the subtraction carries timer to or below zero, the next running frame takes
            // the else branch just once, because TimerStart is cleared there.
            if (timer > 0)
            {
                timer = timer - Time.deltaTime;

                // The "00" format rounds to whole seconds with two digits, so 7.6 shows as "08".
                t.GetComponent<Text>().text = timer.ToString("00");
            }
            else
            {


                // Wrong1 runs before TimerStart is cleared; Wrong1 also clears it itself when the
                // Wrong or Switch2 panel is active.
                Wrong1();
                TimerStart = false;


            }

        }
    }
    /// <summary>
    /// Settles a finished turn. Its two blocks are independent: if both Wrong and Switch2 are
    /// active, both run and all.Next is flipped twice. If neither panel is active, the method does
    /// nothing.
    /// </summary>
    public void Wrong1()
    {
        if (Wrong.activeSelf)
        {
            // Find only sees active objects, so the Timer text object must be active here;
            // disabling the component removes the countdown display.
            GameObject.Find("Timer").GetComponent<Text>().enabled = false;
            TimerStart = false;
            conti.isRight = false;
            // A false all.Next means the Num1 side is charged and the turn passes to Num2; the
            // else branch is the mirror case for Num2.
            if (all.Next == false)
            {
                all.Next = true;
                // The side about to play is enlarged to 0.8 and the other is shrunk to 0.6.
                GameObject.Find("Num2").transform.localScale = new Vector3 (0.8f,0.8f,0.8f);
                GameObject.Find("Num1").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                conti.SwitchOn = true;

                // With no YNum object, the face is read from the Num1 sprite and the xiang flag
                // can cancel the charge. With YNum present, its sprite is charged instead and
                // xiang is not consulted.
                if (GameObject.Find("YNum") == null)
                {
                    // Each face sprite Num1 to Num6 maps to its value; for example, a Num4 sprite
                    // subtracts 4 from allNum1 and sets JianCe1.
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num1)
                    {
                        num1.allNum1 = num1.allNum1 - 1;
                        num1.JianCe1 = true;
                        // When xiang is set, the subtraction is undone and the total ends
                        // unchanged; allNum1 of 10 with a Num4 sprite goes 10 to 6 and back to 10.
                        // xiang is cleared either way.
                        if (num1.xiang == true)
                        {
                            num1.allNum1 = num1.allNum1 +1;
                            num1.xiang = false;
                        }
                        else num1.xiang = false;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num2)
                    {
                        num1.allNum1 = num1.allNum1 - 2;
                        num1.JianCe1 = true;
                        if (num1.xiang == true)
                        {
                            num1.allNum1 = num1.allNum1 + 2;
                            num1.xiang = false;
                        }
                        else num1.xiang = false;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num3)
                    {
                        num1.allNum1 = num1.allNum1 - 3;
                        num1.JianCe1 = true;
                        if (num1.xiang == true)
                        {
                            num1.allNum1 = num1.allNum1 + 3;
                            num1.xiang = false;
                        }
                        else num1.xiang = false;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num4)
                    {
                        num1.allNum1 = num1.allNum1 - 4;
                        num1.JianCe1 = true;
                        if (num1.xiang == true)
                        {
                            num1.allNum1 = num1.allNum1 + 4;
                            num1.xiang = false;
                        }
                        else num1.xiang = false;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num5)
                    {
                        num1.allNum1 = num1.allNum1 - 5;
                        num1.JianCe1 = true;
                        if (num1.xiang == true)
                        {
                            num1.allNum1 = num1.allNum1 + 5;
                            num1.xiang = false;
                        }
                        else num1.xiang = false;
                    }
                    if (GameObject.Find("Num1").GetComponent<SpriteRenderer>().sprite == conti.Num6)
                    {
                        num1.allNum1 = num1.allNum1 - 6;
                        num1.JianCe1 = true;
                        if (num1.xiang == true)
                        {
                            num1.allNum1 = num1.allNum1 + 6;
                            num1.xiang = false;
                        }
                        else num1.xiang = false;
                    }
                }
                else
                {
                    // Here the charge uses the YNum sprite and no xiang check is made, so the full
                    // face value of a matching sprite is taken.
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num1)
                    {
                        num1.allNum1 = num1.allNum1 - 1;
                        num1.JianCe1 = true;
                        
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num2)
                    {
                        num1.allNum1 = num1.allNum1 - 2;
                        num1.JianCe1 = true;
                        
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num3)
                    {
                        num1.allNum1 = num1.allNum1 - 3;
                        num1.JianCe1 = true;
                        
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num4)
                    {
                        num1.allNum1 = num1.allNum1 - 4;
                        num1.JianCe1 = true;
                        
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num5)
                    {
                        num1.allNum1 = num1.allNum1 - 5;
                        num1.JianCe1 = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num6)
                    {
                        num1.allNum1 = num1.allNum1 - 6;
                        num1.JianCe1 = true;
                    }


                }
                // Destroy is deferred to the end of the frame, so the second Find still locates
                // YNum; Y must exist whenever YNum does, or the first call throws.
                if (GameObject.Find("YNum") != null)
                {
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);
                }
                // Both result panels are hidden, so this branch does not run again on a later call
                // until Wrong is shown again.
                Right.SetActive(false);
                Wrong.SetActive(false);
                num1.xiang = false;
                num2.xiang = false;
            }

            else
            {
                // Mirror of the branch above: focus returns to Num1, and allNum2 is charged using
                // the Num11 to Num66 sprites and JianCe.
                all.Next = false;

                GameObject.Find("Num1").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num2").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                conti.SwitchOn = true;

                if (GameObject.Find("YNum") == null)
                {
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num11)
                    {
                        num2.allNum2 = num2.allNum2 - 1;
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.allNum2 = num2.allNum2 + 1;
                            num2.xiang = false;
                        }
                        else num2.xiang = false;
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num22)
                    {
                        num2.allNum2 = num2.allNum2 - 2;
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.allNum2 = num2.allNum2 + 2;
                            num2.xiang = false;
                        }
                        else num2.xiang = false;
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num33)
                    {
                        num2.allNum2 = num2.allNum2 - 3;
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.allNum2 = num2.allNum2 + 3;
                            num2.xiang = false;
                        }
                        else num2.xiang = false;
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num44)
                    {
                        num2.allNum2 = num2.allNum2 - 4;
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.allNum2 = num2.allNum2 + 4;
                            num2.xiang = false;
                        }
                        else num2.xiang = false;
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num55)
                    {
                        num2.allNum2 = num2.allNum2 - 5;
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            // Here xiang is cleared before the add-back; the net effect on allNum2
                            // is the same as in the other cases.
                            num2.xiang = false;
                            num2.allNum2 = num2.allNum2 + 5;
                        }
                        else
                        {

                            num2.xiang = false;
                        }
                    }
                    if (GameObject.Find("Num2").GetComponent<SpriteRenderer>().sprite == conti.Num66)
                    {
                        num2.allNum2 = num2.allNum2 - 6;
                        num2.JianCe = true;
                        if (num2.xiang == true)
                        {
                            num2.xiang = false;
                            num2.allNum2 = num2.allNum2 + 6;
                        }
                        else num2.xiang = false;
                    }
                }
                else
                {

                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num11)
                    {
                        num2.allNum2 = num2.allNum2 - 1;
                        num2.JianCe = true;

                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num22)
                    {
                        num2.allNum2 = num2.allNum2 - 2;
                        num2.JianCe = true;

                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num33)
                    {
                        num2.allNum2 = num2.allNum2 - 3;
                        num2.JianCe = true;

                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num44)
                    {
                        num2.allNum2 = num2.allNum2 - 4;
                        num2.JianCe = true;

                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num55)
                    {
                        num2.allNum2 = num2.allNum2 - 5;
                        num2.JianCe = true;
                    }
                    if (GameObject.Find("YNum").GetComponent<SpriteRenderer>().sprite == conti.Num66)
                    {
                        num2.allNum2 = num2.allNum2 - 6;
                        num2.JianCe = true;
                    }
                }
                // Same cleanup as in the Num1 branch: the Y and YNum objects are removed after
                // their sprite has been charged.
                if (GameObject.Find("YNum") != null)
                {
                    Destroy(GameObject.Find("Y").gameObject);
                    Destroy(GameObject.Find("YNum").gameObject);
                }
                Right.SetActive(false);
                Wrong.SetActive(false);
                num1.xiang = false;
                num2.xiang = false;
             }
            num1.xiang = false;
            num2.xiang = false;
        }
        // Swap path: the turn is handed over as in the penalty path, but no total changes and
        // isRight is set true instead of false.
        if (Switch2.activeSelf)

        {

            TimerStart = false;
            conti.isRight = true;
            if (all.Next == false)
            {
                all.Next = true;
                GameObject.Find("Num2").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num1").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                conti.SwitchOn = true;
                Switch1.SetActive(false);
                Switch2.SetActive(false);
                // SwitchNum and SwitchNumWord must both exist and be active, since a null result
                // from Find makes these calls throw.
                Destroy(GameObject.Find("SwitchNum").gameObject);
                Destroy(GameObject.Find("SwitchNumWord").gameObject);
            }
            else
            {
                all.Next = false;

                GameObject.Find("Num1").transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                GameObject.Find("Num2").transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
                conti.SwitchOn = true;
                Switch1.SetActive(false);
                Switch2.SetActive(false);
                Destroy(GameObject.Find("SwitchNum").gameObject);
                Destroy(GameObject.Find("SwitchNumWord").gameObject);
            }

        }
    }
 
}
