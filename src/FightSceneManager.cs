/*
 * Swaps the fight menu and dropdown panels; Cursor calls ShowDropdown on validate and
 * backToFightMenu on cancel, each showing one panel and hiding the other.
 */
using UnityEngine;
using UnityEngine.UI;

public class FightSceneManager : MonoBehaviour
{
    public static string[] players;
    public static string[] foe;
    public GameObject fightMenu;
    public GameObject dropDown;

    public void ShowDropdown() {
        fightMenu.SetActive(false);
        dropDown.SetActive(true);
    }

    public void backToFightMenu() {
        dropDown.SetActive(false);
        fightMenu.SetActive(true);
    }

}
