/*
 * Shows one tip per run in rotation: it activates the list entry at the saved index and stores the
 * next index, wrapping from 5 back to 0.
 */
using UnityEngine;

public class TipBar : MonoBehaviour
{
    public GameObject[] list;
    void Start()
    {
        // list needs at least six entries, and a stored index outside the array makes list[index]
        // throw.
        int index = PlayerPrefs.GetInt("TipBar", 0);
        list[index].SetActive(true);
        index++;
        if (index == 6)
            index = 0;
        PlayerPrefs.SetInt("TipBar", index);
    }
    void ShowBook()
    {
        GameObject g = (GameObject)Instantiate(Resources.Load("WalkThrough"));
        g.transform.position = new Vector3(-100, 0, -6);
    }
}
