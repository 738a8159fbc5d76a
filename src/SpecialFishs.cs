/// <summary>
/// A lucky or boss catch kept in the aquarium. SpecialIndex is its place in the list, rewritten
/// each time the aquarium list is rebuilt.
/// </summary>
[System.Serializable]
public class SpecialFishs
{
    public string SpecialName;
    public int SpecialKind;
    public int SpecialRevel;
    public float SpecialKg;
    public float SpecialSize;
    public float SpecialScale;
    public int SpecialIndex;

    public SpecialFishs(string name, int kind, int revel, float kg, float size, float scale)
    {
        SpecialName = name;
        SpecialKind = kind;
        SpecialRevel = revel;
        SpecialKg = kg;
        SpecialSize = size;
        SpecialScale = scale;
    }
}
