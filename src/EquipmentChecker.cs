/*
 * Reads a saved equipped flag for each name in equipmentName at start and, every frame,
 * deactivates every object in the group at the same index whose flag is not set. Groups whose flag
 * is set are left as they are, not activated.
 */
using UnityEngine;
using System.Collections.Generic;


public class EquipmentChecker : MonoBehaviour
{
    [System.Serializable]
    public class ListWrapper
    {
        public List<GameObject> list;
    }
    public List<string> equipmentName;
    private List<bool> states = new List<bool>();
    public List<ListWrapper> equipment;

    // Use this for initialization
    void Start()
    {
        for (int i = 0; i < equipmentName.Count; i++)
        {
            Debug.Log(equipmentName[i] + " " + (PlayerPrefs.GetInt(equipmentName[i] + "Equiped", 0) == 1));
            // The key is the name followed by Equiped; a missing key reads as 0, meaning not
            // equipped.
            if (PlayerPrefs.GetInt(equipmentName[i] + "Equiped", 0) == 1)
            {
                states.Add(true);
            }
            else
            {
                states.Add(false);
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Only indices present in both lists are processed, so extra names or groups are ignored.
        for (int i = 0; i < equipment.Count && i < states.Count; i++)
        {
            for (int j = 0; j < equipment[i].list.Count; j++)
            {
                if (!states[i])
                {
                    equipment[i].list[j].SetActive(false);
                }
            }
        }
    }
}
