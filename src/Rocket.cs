/*
 * Singleton crafting bench. Slot 0 of intPosition holds the top part, the other slots hold body
 * parts, and -1 means empty. The Add methods show the make button once a top is set and at least
 * one body part has been added, and the Drop methods hide it. MackeRocket packs the filled slots
 * into a new ReadyRocket in the inventory, saves the inventory and clears the bench.
 */
using UnityEngine;
using System.Collections.Generic;

public class Rocket : MonoBehaviour {
    /// <summary>
    /// Counts body parts added. AllDrop resets it to 0.
    /// </summary>
    int readyElements = 0;

    public static Rocket Instance;
    public GameObject[] positions;
    public int[] intPosition;

    public GameObject instanceObject;
    public GameObject inventoryPanel;

    public GameObject buttonMacke;

    public List<int> craftList;

    void Awake()
    {
        Instance = this;
    }

    public void AllDrop()
    {
        for(int i = 0; i < intPosition.Length; i++)
        {
            if (intPosition[i] > -1)
            {
                // Assumes each filled slot's position object holds the placed part as its first
                // child.
                Destroy(positions[i].transform.GetChild(0).gameObject);
                intPosition[i] = -1;
                readyElements = 0;
                buttonMacke.SetActive(false);
            }
        }
        craftList.Clear();
    }

    public void AddElementUp(int id)
    {
        intPosition[0] = id;

        if(intPosition[0] >= 0 && readyElements >= 1)
        {
            buttonMacke.SetActive(true);
        }
    }

    public void AddElementBody(int pos, int id)
    {
        intPosition[pos] = id;
        readyElements++;

        if (intPosition[0] >= 0 && readyElements >= 1)
        {
            buttonMacke.SetActive(true);
        }
    }

    public void DropElementUp()
    {
        intPosition[0] = -1;

        buttonMacke.SetActive(false);
    }

    public void DropElementBody(int pos)
    {
        intPosition[pos] = -1;
        readyElements--;

        buttonMacke.SetActive(false);
    }


    public  void MackeRocket()
    {
        // Drops the gaps, so [3, -1, 5, 2] gives craftList [3, 5, 2]. craftList starts empty here
        // because AllDrop cleared it after the last craft.
        for (int i = 0; i < intPosition.Length; i++)
        {
            if (intPosition[i] > -1)
            {
                craftList.Add(intPosition[i]);
            }
        }

        GameObject obj = (GameObject)Instantiate(instanceObject, instanceObject.transform.position, instanceObject.transform.rotation);

        // Entries of intSpritePosition past craftList.Count keep the prefab's values.
        for(int i = 0; i < craftList.Count; i++)
        {
            obj.GetComponent<ReadyRocket>().intSpritePosition[i] = craftList[i];
        }
        obj.GetComponent<ReadyRocket>().AddParam();
        obj.transform.parent = inventoryPanel.transform;
        obj.transform.localScale = new Vector3(1, 1, 1);

        Inventory.Instance.AddInventory(obj);

        // The inventory is saved with the new item before AllDrop destroys the bench parts and
        // clears craftList.
        DropPrepairElements();
        AllDrop();
    }

    public void DropPrepairElements()
    {
        Inventory.Instance.Save();
    }
}
