/*
 * Drives a crafted rocket on the launch screen. It can be placed into a free "Target" slot, sent
 * back to the inventory, or flown upward to burst one firework per stored part.
 * ReadyRocket.GetMoveRocket fills intSprite before Start runs, and Start packs the non-negative
 * entries into craftList. Fly hides the end piece and starts movement. Update then calls Boom at
 * each 300 units of local height. Boom walks positionCount down from the last body part to the
 * top, paying money and feeding Combo, and destroys the rocket after the top bursts.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class MoveRocket : MonoBehaviour
{
    public GameObject inventoryPanel;
    public int[] intSprite;
    public Image[] skinImage;
    public List<int> craftList;
    public bool posOn;
    bool fly;
    public GameObject curPos;
    public GameObject trail;
    /// <summary>
    /// Index into craftList and skinImage of the next part to burst. GetMoveRocket sets it to the
    /// slot of the end piece, which Fly hides and steps past.
    /// </summary>
    public int positionCount;
    public GameObject instanceObject;

    public float speed;
    int nextBurst = 1;

    public GameObject[] fierworkUp;
    public GameObject[] fierworkCentr;

    public int[] cenaUp;
    public int[] cenaDown;

    /// <summary>
    /// Part value of the previous burst. craftList holds only values above -1, so the first burst
    /// never counts as a combo.
    /// </summary>
    public int oldCount = -1;
    int countCombo = 1;
    public GameObject textCombo;

    // Use this for initialization
    void Start()
    {
        // Unity calls Start only before the first Update, so this runs after GetMoveRocket has
        // copied intSprite. Skipping -1 entries keeps the parts in order with no gaps.
        for (int i = 0; i < intSprite.Length; i++)
        {
            if(intSprite[i] > -1)
            {
                craftList.Add(intSprite[i]);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (fly)
        {
            transform.Translate(Vector2.up * speed * Time.deltaTime);

            // nextBurst is raised after each burst, so one threshold never fires twice.
            if (transform.localPosition.y > 300 * nextBurst)
            {
                // At a steady speed this fires at local y above 300, 600, 900 and so on, one part
                // per threshold.
                Boom();
                nextBurst++;
            }
        }

    }

    void Boom()
    {
        if (positionCount > 0)
        {
            for (int i = 0; i < fierworkCentr.Length; i++)
            {
                // Picks the first effect whose rank reaches the part value divided by four with
                // integer division. A value of 9 gives 2, so i = 1; values 0 to 7 give i = 0. If
                // no i qualifies, nothing spawns, but positionCount still drops.
                if ((i + 1) >= craftList[positionCount] / 4)
                {
                    GameControll.Instance.Fon();

                    // The effect appears at the rocket's x and y with z set to -50, and is
                    // destroyed after 3 seconds.
                    GameObject returnObj = (GameObject)Instantiate(fierworkCentr[i], new Vector3(transform.position.x, transform.position.y, -50), transform.rotation);
                    returnObj.GetComponent<FireColor>().ColorOn(craftList[positionCount]);
                    Destroy(returnObj, 3);

                    skinImage[positionCount].gameObject.SetActive(false);

                    GameControll.Instance.AddLevelMoney(cenaDown[i] + 5);
                    Combo(craftList[positionCount]);
                    break;
                }
            }

            positionCount--;
        }
        else if (positionCount == 0)
        {
            // When only the top is left, its burst uses fierworkUp and cenaUp, then the game's
            // Fire runs and the rocket is destroyed. A negative positionCount makes Boom do
            // nothing.
            for (int i = 0; i < fierworkUp.Length; i++)
            {
                if ((i + 1) >= craftList[0] / 4)
                {
                    GameControll.Instance.Fon();

                    GameObject returnObj = (GameObject)Instantiate(fierworkUp[i], new Vector3(transform.position.x, transform.position.y, -50), transform.rotation);
                    returnObj.GetComponent<FireColor>().ColorOn(craftList[positionCount]);
                    Destroy(returnObj, 3);

                    skinImage[0].gameObject.SetActive(false);
                    GameControll.Instance.AddLevelMoney(cenaUp[i] + 5);
                    Combo(craftList[0]);
                    break;
                }
            }

            GameControll.Instance.Fire();
            Destroy(this.gameObject);
        }

    }

    /// <summary>
    /// A part value equal to the previous one plays sound 1, pays 15 extra and shows a label with
    /// the running count, so values 5, 5, 5 show 2 and then 3. Any other value resets the count to
    /// 1.
    /// </summary>
    public void Combo(int i)
    {
        if (oldCount == i)
        {
            AudioControll.Instance.Sound(1);
            GameControll.Instance.AddLevelMoney(15);

            countCombo++;

            GameObject go = (GameObject)Instantiate(textCombo, new Vector3(transform.position.x - 25, transform.position.y, transform.position.z), transform.rotation);
            // The label is parented to the rocket's parent rather than the rocket, so it is not
            // destroyed along with the rocket. The scale is reset after reparenting.
            go.transform.parent = this.gameObject.transform.parent;
            go.GetComponent<texUP>().TextPlus(countCombo);
            go.transform.localScale = new Vector3(1, 1, 1);
            oldCount = i;
        }
        else
        {
            countCombo = 1;
            oldCount = i;
        }
    }

    /// <summary>
    /// Hides the end piece at skinImage[positionCount] and steps back to the last body part, so the
    /// first Boom starts there.
    /// </summary>
    public void Fly()
    {
        fly = true;

        trail.SetActive(true);

        skinImage[positionCount].gameObject.SetActive(false);

        positionCount--;
    }

    /// <summary>
    /// Turns this rocket back into an inventory item. The new ReadyRocket's intSpritePosition must
    /// be at least as long as intSprite, and AddParam runs after the copy to redraw its sprites.
    /// </summary>
    public void Drop()
    {
        GameObject obj = (GameObject)Instantiate(instanceObject, instanceObject.transform.position, instanceObject.transform.rotation);

        for (int i = 0; i < intSprite.Length; i++)
        {
            obj.GetComponent<ReadyRocket>().intSpritePosition[i] = intSprite[i];
        }
        obj.GetComponent<ReadyRocket>().AddParam();

        obj.transform.parent = inventoryPanel.transform;
        obj.transform.localScale = new Vector3(1, 1, 1);

        Inventory.Instance.AddInventory(obj);
        Destroy(this.gameObject);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Only an empty Target slot (one with no children) is remembered as the drop spot. Leaving
        // any collider clears it.
        if (col.gameObject.tag == "Target")
        {
            if (col.gameObject.transform.childCount == 0)
            {
                curPos = col.gameObject;
                posOn = true;
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        curPos = null;
        posOn = false;

    }



    /// <summary>
    /// Needs curPos from OnTriggerEnter2D. The rocket becomes the slot's child, hides the slot's
    /// Image, snaps to it at 0.8 scale and is registered with Inventory.
    /// </summary>
    public void EndMove()
    {
        transform.parent = curPos.transform;
        transform.parent.gameObject.GetComponent<Image>().enabled = false;

        transform.position = curPos.transform.position;
        transform.localScale = new Vector3(0.8f, 0.8f, 1);

        Inventory.Instance.AddRocket(this.gameObject);
    }

    public void DropThisRocket()
    {
        // Acts only while over a slot and not during firing. The parent is the slot set by
        // EndMove, and its Image is shown again before the rocket returns to the inventory.
        if (posOn && !GameControll.Instance.fire)
        {
            transform.parent.gameObject.GetComponent<Image>().enabled = true;
            Inventory.Instance.DropRocket(this.gameObject);
            Drop();
        }
    }
}
