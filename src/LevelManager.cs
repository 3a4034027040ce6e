/*
 * Numbers the level buttons found under MyLevelsObj in hierarchy order. Each button's object is
 * renamed LevelN, its LevelDetails.LevelNo is set to N, and N is written as its label.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

    public List<Component> MyLevelsObjs;
    public GameObject MyLevelsObj;

    // Use this for initialization
    void Start () {

        // When MyLevelsObj is null, the list keeps whatever was assigned in the Inspector.
        if(MyLevelsObj != null)
        {
            MyLevelsObjs = new List<Component>(MyLevelsObj.GetComponentsInChildren(typeof(Button)));
        }

        Invoke("AssignNo",0.2f);

    }

    void AssignNo()
    {
        for(int ind = 0; ind < MyLevelsObjs.Count; ind++)
        {           

            MyLevelsObjs[ind].gameObject.name = "Level" + (ind + 1);
            MyLevelsObjs[ind].GetComponent<LevelDetails>().LevelNo = ind + 1;
            MyLevelsObjs[ind].GetComponent<LevelDetails>().Text_LevelNo.GetComponent<Text>().text = string.Empty + (ind + 1);
        }
    }

	// Update is called once per frame
	void Update () {
	
	}
}
