/*
 * An upgrade menu button. A click sends the brains object the upgrade message for every stat flag
 * that is set. The sprite shows box[level - 1], using the level brains last passed through
 * updateButton.
 */
using UnityEngine;

public class UpgradeButton : MonoBehaviour {
    public bool isHealth;
    public bool isDefense;
    public bool isHits;
    public bool isMoney;
    public bool isSpeed;
    public bool isAttack;
    public Sprite[] box;

    private SpriteRenderer spriteRenderer;
    private int upLvl = 1;
    
    // Use this for initialization
    void Start () {
        spriteRenderer = GetComponent<Renderer>() as SpriteRenderer;
    }

    /// <summary>
    /// The flags are independent; if several are set, one click tries each upgrade in this order.
    /// </summary>
    void OnMouseDown(){
        if (isHealth)
            GameObject.Find("brains").SendMessage("uHealth");
        if (isDefense)
            GameObject.Find("brains").SendMessage("uDefense");
        if (isHits)
            GameObject.Find("brains").SendMessage("uHits");
        if (isMoney)
            GameObject.Find("brains").SendMessage("uMoneyMult");
        if (isSpeed)
            GameObject.Find("brains").SendMessage("uSpeed");
        if (isAttack)
            GameObject.Find("brains").SendMessage("uAttack");
    
    }

    /// <summary>
    /// Levels start at 1, so level 1 shows box[0]; brains can raise a level to 10, which needs at
    /// least 10 sprites in box.
    /// </summary>
    void updateButton(int lvl){
        upLvl = lvl - 1;
    }
	
	
	// Update is called once per frame
	void Update () {
        // Until updateButton arrives, upLvl is 1, so box[1] is shown.
        spriteRenderer.sprite = box[upLvl];
	}
}
