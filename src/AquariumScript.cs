using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the aquarium's fish for the scene and shows short messages on screen.
/// </summary>
public class AquariumScript : MonoBehaviour
{
    public static AquariumScript instance;

    public List<SpecialFishs> fishList = new List<SpecialFishs>();
    public GameObject MessagePrefab;   // FloatingText가 있는 메시지 prefab

    void Awake()
    {
        instance = this;
    }

    // The message removes itself after its FloatingText destroyTime.
    public void message(string text)
    {
        GameObject msg = Instantiate(MessagePrefab);
        msg.GetComponent<FloatingText>().text.text = text;
        Debug.Log(text);
    }
}
