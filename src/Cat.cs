/// <summary>
/// Holds one cat's number and unlock flag, and its equipped hat, glasses and shoes indexes, each
/// starting at -1. It also keeps unlock flags for six hats, five glasses and five shoes.
/// </summary>
public class Cat {

    public bool[] unlockedHats = new bool[6];
    public bool[] unlockedGlasses = new bool[5];
    public bool[] unlockedShoes = new bool[5];

    public Cat() {
        catNo = 0;
        currHat = -1;
        currGlasses = -1;
        currShoes = -1;
        catUnlocked = false;
    }

    public int catNo { get; set; }

    public int currHat { get; set; }

    public int currGlasses  { get; set; }

    public int currShoes { get; set; }

    public bool catUnlocked { get; set; }

}
