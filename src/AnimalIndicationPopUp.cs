/*
 * Holds UI references for an indication pop-up: a Text, an Image, a sprite array and two hint
 * strings, with no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalIndicationPopUp : MonoBehaviour
{
    public Text _TextIndication;
    public Image _ImageIndication;
    public Sprite[] _Img;
    string TextForZombieIndicator = "*Red Dot in screen indicates Zombies. Kill Zombies before it kills you.";
    string TextForZombieFreezer = "*Helps you to FREEZE Zombies for sometime. Use wisely since it will COST in later stages.";

    void Awake()
    {
       
    }

}
