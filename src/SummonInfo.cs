/*
 * Fills one reward slot: Info writes "+amount" into a child label and sets a child sprite's name
 * and size by reward type.
 */
using UnityEngine;

public class SummonInfo : MonoBehaviour {
    public UILabel Number;
    public UISprite Icon;
    /// <summary>
    /// Looks up the children named "Number" and "Icon" on every call, replacing any references set
    /// in the inspector, so both children must exist. Types 0 and 1 get a 126 by 72 icon, 2 to 4 a
    /// 150 square and 5 a 200 square; any other type changes only the label. For example, Info(35,
    /// 1) shows "+35" with the Diamonds sprite.
    /// </summary>
    public void Info(int amount,int type)
    {
        Number = transform.Find("Number").gameObject.GetComponent<UILabel>();
        Icon = transform.Find("Icon").gameObject.GetComponent<UISprite>();
        Number.text = "+" + amount;
        if (type == 0)
        {
            Icon.spriteName = "gold";
            Icon.width = 126;
            Icon.height = 72;
        }
        else if(type==1)
        {
            Icon.spriteName = "Diamonds";
            Icon.width = 126;
            Icon.height = 72;
        }
        else if (type == 2)
        {
            Icon.spriteName = "sheji";
            Icon.width = 150;
            Icon.height = 150;
        }
        else if (type == 3)
        {
            Icon.spriteName = "fangyu";
            Icon.width = 150;
            Icon.height = 150;
        }
        else if (type == 4)
        {
            Icon.spriteName = "jiasu";
            Icon.width = 150;
            Icon.height = 150;
        }
        else if (type == 5)
        {
            Icon.spriteName = "newcar";
            Icon.width = 200;
            Icon.height = 200;
        }
    }
	// Use this for initialization
	void Awake () {
	
	}
	
	// Update is called once per frame
	void Update () 
    {
	    
	}
}
