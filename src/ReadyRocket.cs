/*
 * Represents an inventory rocket as an array of sprite indices. Slot 0 selects a top sprite, later
 * slots select body sprites, and the first -1 marks the end piece. LoadParam and SaveParam move
 * this array through PlayerPrefs, and AddParam redraws the images from it. GetMoveRocket turns the
 * item into a MoveRocket for launch and removes it from the inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReadyRocket : MonoBehaviour
{
    /// <summary>
    /// Inventory id, set by LoadParam or SaveParam and passed to Inventory.RemoveInventory.
    /// </summary>
    public int startInt;
    public Image[] skinImage;
    public Sprite endSprite;
    public Sprite[] skinSpriteUp;
    public Sprite[] skinSpriteBody;
    public int[] intSpritePosition;
    [Header("MoveControll")]
    public GameObject rocket;

    public GameObject moveObj;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void LoadParam(int id)
    {
        startInt = id;

        for (int i = 0; i < intSpritePosition.Length; i++)
        {
            // The key joins the prefix, id and slot, so id 2 with slot 3 gives "rocker23". A
            // missing key keeps the current value.
            intSpritePosition[i] = PlayerPrefs.GetInt("rocker" + id + "" + i, intSpritePosition[i]);
        }
        AddParam();
    }

    public void SaveParam(int id)
    {
        startInt = id;
        for (int i = 0; i < intSpritePosition.Length; i++)
        {
            PlayerPrefs.SetInt("rocker" + id + "" + i, intSpritePosition[i]);
        }
    }

    public void AddParam()
    {
        skinImage[0].sprite = skinSpriteUp[intSpritePosition[0]];
        // Values below -1 leave that image unchanged, and slots after the first -1 are never
        // touched.
        for (int i = 1; i < skinImage.Length; i++)
        {
            if(intSpritePosition[i] > -1)
            {
                skinImage[i].sprite = skinSpriteBody[intSpritePosition[i]];
            }
            else if (intSpritePosition[i] == -1)
            {
                skinImage[i].sprite = endSprite;
                break;
            }
        }
    }



    public void RemoveRocket()
    {
        Inventory.Instance.RemoveInventory(startInt);
    }

    public void GetMoveRocket()
    {
        if (Inventory.Instance.game)
        {
            GameObject objMove = (GameObject)Instantiate(rocket, rocket.transform.position, rocket.transform.rotation);
            objMove.GetComponent<MoveRocket>().skinImage[0].sprite = skinSpriteUp[intSpritePosition[0]];
            objMove.GetComponent<MoveRocket>().intSprite[0] = intSpritePosition[0];

            // Copies body slots up to and including the first -1, counting each copied slot in
            // positionCount. So [2, 0, 4, -1] gives 3, the index of the end piece that Fly hides.
            // Later slots keep the prefab's values.
            for (int i = 1; i < intSpritePosition.Length; i++)
            {
                objMove.GetComponent<MoveRocket>().intSprite[i] = intSpritePosition[i];

                if (intSpritePosition[i] > -1)
                {
                    objMove.GetComponent<MoveRocket>().positionCount++;
                    objMove.GetComponent<MoveRocket>().skinImage[i].sprite = skinSpriteBody[intSpritePosition[i]];
                }
                else
                {
                    objMove.GetComponent<MoveRocket>().positionCount++;
                    objMove.GetComponent<MoveRocket>().skinImage[i].sprite = endSprite;

                    break;
                }
            }

            objMove.transform.parent = moveObj.transform;
            objMove.transform.localScale = new Vector3(0.8f, 0.8f, 1);

            Inventory.Instance.GetMoveRocket(objMove);
            RemoveRocket();
        }
    }
}
