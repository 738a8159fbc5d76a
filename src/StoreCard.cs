/*
 * Shows a store item's price with one of five currency icons, chosen by ItemMoneyNum when the card
 * starts.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class StoreCard : MonoBehaviour
{
    public int ItemFormat;
    public int ItemShape;
    public int ItemPrice;

    /// <summary>
    /// ItemMoneyNum is 1-based: values 1 through 5 select MoneyFormat[0] through [4], so
    /// MoneyFormat needs five sprites.
    /// </summary>
    public int ItemMoneyNum;
    public Image MoneySprite;
    public TextMeshProUGUI MoneyText;
    public Sprite[] MoneyFormat;

    void Start()
    {
        // For example, ItemMoneyNum 3 shows MoneyFormat[2]. Any value outside 1–5 leaves both the
        // icon and the price text unchanged.
        if (ItemMoneyNum == 1)
        {
            MoneySprite.sprite = MoneyFormat[0];
            MoneyText.text = ItemPrice.ToString();
        }
        else if (ItemMoneyNum == 2)
        {
            MoneySprite.sprite = MoneyFormat[1];
            MoneyText.text = ItemPrice.ToString();
        }
        else if (ItemMoneyNum == 3)
        {
            MoneySprite.sprite = MoneyFormat[2];
            MoneyText.text = ItemPrice.ToString();
        }
        else if (ItemMoneyNum == 4)
        {
            MoneySprite.sprite = MoneyFormat[3];
            MoneyText.text = ItemPrice.ToString();
        }
        else if (ItemMoneyNum == 5)
        {
            MoneySprite.sprite = MoneyFormat[4];
            MoneyText.text = ItemPrice.ToString();
        }
    }

    void Update()
    {

    }
}
