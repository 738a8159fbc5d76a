using UnityEngine;
using UnityEngine.UI;

[System.Serializable]//유니티에서 쓰기위함
public class SellItem
{
    public Sprite itemImage;//아이템 이미지 담을떄//그리고각각의 게임오브젝트에 이미지에 할당한다
    public string name;
    public string description;
    public int cost;
    public int moneyNum;

    public int ItemLevel;
    public int ItemKind;
    public int ItemNum;





}
