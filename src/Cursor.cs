/*
 * Drives the fight-screen cursor as a state machine polled each frame. In MENU mode left and right
 * move it between the Attack and Items anchors. Validate loads the player's skill or item names,
 * fills three visible slots, has FightSceneManager swap panels and enters ATTACK or ITEMS. There,
 * up and down move a selection index, stepping the cursor between three slot anchors and scrolling
 * the texts at an edge. Validate runs the chosen entry by name, and cancel returns to MENU.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Cursor : MonoBehaviour
{
    public enum State {MENU, ATTACK, ITEMS};
    
    public static State state;
    public static GameObject options;
    /// <summary>
    /// Key into positions; for dropdown slots its last character is the slot number 1 to 3, which
    /// Dropdown does arithmetic on.
    /// </summary>
    private string position;
    private Dictionary<string, Vector2> positions = new Dictionary<string, Vector2>();
    public FightSceneManager fightSceneManager;
    private string[] dropDownContent;
    /// <summary>
    /// Index into dropDownContent of the highlighted entry, not of the slot.
    /// </summary>
    private int dropDownIndex;
    private string playerName;

    public Text[] dropDownTexts;
    public GameObject[] dropDownArrows;

    void Start()
    {
        position = "Attack";
        playerName = "Mushi";
        state = State.MENU;
        positions.Add("Attack", new Vector2(-0.887f, -0.025f));
        positions.Add("Items", new Vector2(0.18f, -0.025f));
        positions.Add("Dropdown1", new Vector2(-0.887f, 0.16f));
        positions.Add("Dropdown2", new Vector2(-0.887f, -0.03f));
        positions.Add("Dropdown3", new Vector2(-0.887f, -0.24f));
    }

    // Update is called once per frame
    void Update()
    {
        // Only one handler runs per frame, so the validate press that opens the dropdown is not
        // also read by Dropdown in the same frame.
        if (state == State.MENU) {
            Menu();
        }
        else if (state == State.ATTACK || state == State.ITEMS) {
            Dropdown();
        }
    }

    void Menu()
    {
        if (Input.GetKeyDown(Controls.right)) {
            position = "Items";
            transform.position = positions[position];
        }
        if (Input.GetKeyDown(Controls.left)) {
            position = "Attack";
            transform.position = positions[position];

        }

        if (Input.GetKeyDown(Controls.validate)) {

            if (position == "Attack") {
                dropDownContent = Skills.skills[playerName];
                state = State.ATTACK;
            }
            else if (position == "Items") {
                dropDownContent = Items.items[playerName];
                state = State.ITEMS;
            }

            // Slots beyond the list are blanked; the one-entry item list shows Item1 in slot 1 and
            // empties slots 2 and 3.
            if (dropDownContent.Length != 0) {
                dropDownTexts[0].text = dropDownContent[0];
            }
            else {
                dropDownTexts[0].text = "";
            }
            if (dropDownContent.Length > 1) {
                dropDownTexts[1].text = dropDownContent[1];
            }
            else {
                dropDownTexts[1].text = "";
            }
            if (dropDownContent.Length > 2) {
                dropDownTexts[2].text = dropDownContent[2];
            }
            else {
                dropDownTexts[2].text = "";
            }
            dropDownIndex = 0;
            fightSceneManager.ShowDropdown();
            position = "Dropdown1";
            transform.position = positions[position];
        }
    }

    void Dropdown()
    {

        if (Input.GetKeyDown(Controls.up) && dropDownIndex > 0) {
            dropDownIndex -= 1;
            if (position == "Dropdown1") {
                dropDownTexts[0].text = dropDownContent[dropDownIndex];
                dropDownTexts[1].text = dropDownContent[dropDownIndex + 1];
                dropDownTexts[2].text = dropDownContent[dropDownIndex + 2];
            }
            else {
                // Steps to the previous slot from the trailing digit: "Dropdown2" gives 2 - 1 = 1,
                // so "Dropdown1".
                position = "Dropdown" + ((position[position.Length-1] - '0' - 1).ToString());
                transform.position = positions[position];
            }
        }

        if (Input.GetKeyDown(Controls.down) && dropDownIndex < dropDownContent.Length - 1) {
            dropDownIndex += 1;
            if (position == "Dropdown3") {
                dropDownTexts[0].text = dropDownContent[dropDownIndex - 2];
                dropDownTexts[1].text = dropDownContent[dropDownIndex - 1];
                dropDownTexts[2].text = dropDownContent[dropDownIndex];
            }
            else {
                position = "Dropdown" + ((position[position.Length-1] - '0' + 1).ToString());
                transform.position = positions[position];
            }
        }

        // Index minus (slot - 1) is the entry shown in the top slot; index 3 in slot 3 gives 1, so
        // an entry is hidden above.
        if (dropDownIndex - (position[position.Length-1] - '0' - 1) > 0) {
            dropDownArrows[0].SetActive(true);
        }
        else {
            dropDownArrows[0].SetActive(false);
        }

        // Entries are hidden below while the top entry is under Length - 3; with the four skills
        // that holds only at top 0.
        if (dropDownIndex - (position[position.Length-1] - '0' - 1) < dropDownContent.Length - 3) {
            dropDownArrows[1].SetActive(true);
        }
        else {
            dropDownArrows[1].SetActive(false);
        }

        if (Input.GetKeyDown(Controls.validate)) {
            if (state == State.ATTACK) {
                Skills.Use(dropDownContent[dropDownIndex]);
            }
            if (state == State.ITEMS) {
                Items.Use(dropDownContent[dropDownIndex]);
            }
        }

        // GetKey, unlike GetKeyDown, is true on every frame the key is held.
        if (Input.GetKey(Controls.cancel)) {
            fightSceneManager.backToFightMenu();
            position = "Attack";
            transform.position = positions[position];
            state = State.MENU;

        }
    }
}
