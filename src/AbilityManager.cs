/*
 * Keeps the list of unlocked spell components for the player and saves their type names as one
 * comma-separated line in the file "abilities". Unlocking enables the matching BaseSpell component
 * on the Player-tagged object and appends any new name to the file. PreLoad then re-reads the file
 * into the abilities array, re-enables every listed spell and hands the list to the
 * SpellBlockManager that draws the spell book. One instance is held in the static Manager and
 * survives scene loads. Pressing O empties the file and rebuilds the list from the spells already
 * enabled on the player.
 */
using UnityEngine;
using System.IO;
using System;
using UnityEngine.UI;

public class AbilityManager : MonoBehaviour {

    readonly string AbilityFilePath = "abilities";
    public static AbilityManager Manager;
    private string[] abilities;
    /// <summary>
    /// Count of filled names from the last line read; unlockAbility increments it and
    /// resetAbilities sets it back to zero.
    /// </summary>
    static int index;
    public SpellBlockManager spellUI;

    void Awake() {
        if(Manager != null) {
            Destroy(Manager);
        }
        Manager = this;

        DontDestroyOnLoad(this);

        // Created empty when absent so the StreamReader in PreLoad has a file to open.
        if (!File.Exists(AbilityFilePath)) {
            File.Create(AbilityFilePath).Close();
        }
    }

    void Start()
    {
        spellUI = GameObject.FindWithTag("AbilityDependant").GetComponent<SpellBlockManager>();
        // Sized before PreLoad runs, so PreLoad's Length > 0 check takes the branch that replaces
        // the array with the file's contents.
        abilities = new string[45];
        PreLoad();
    }

    private bool findDefaultUnlockedAbilities() {
        int spellIndex = 0;
        BaseSpell[] spells = GameObject.FindWithTag("Player").GetComponents<BaseSpell>();
        // The index is advanced before it is read, so the components checked are those at
        // positions 1 through Length - 1.
        while (spellIndex < spells.Length - 1) {
            spellIndex++;
            if (spells[spellIndex].enabled == true) {
                // With firstTime true, any enabled spell not yet listed is appended to the file,
                // and that re-enters PreLoad.
                unlockAbility(spells[spellIndex].GetType().ToString());
            }
        }
        return true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.O))
        {
            resetAbilities();
        }

        // The book stays visible only while the axis reads exactly 1 and is hidden on any lower
        // value; both branches skip a scene without a SpellBook.
        if (Input.GetAxis("AbilityBook") == 1 && GameObject.FindWithTag("SpellBook"))
        {
            GameObject.FindWithTag("SpellBook").GetComponent<Canvas>().enabled = true;
            spellUI.enabled = true;
        }else if (Input.GetAxis("AbilityBook") < 1)
        {
            if (GameObject.FindWithTag("SpellBook")) {
                GameObject.FindWithTag("SpellBook").GetComponent<Canvas>().enabled = false;
                spellUI.enabled = false;
            }                          
        }
    }

    public void PreLoad(){
        string line;
        StreamReader r = new StreamReader(AbilityFilePath , System.Text.Encoding.Default);

        try
        {
            using (r)
            {
                do
                {
                    line = r.ReadLine();
                    if (line != null)
                    {
                        String[] data = line.Split(',');
                        // Each line replaces the array, so only the last line survives. A line
                        // written as "Fireball,Dash," splits into three entries with the last one
                        // empty, and lengthOfArray gives 2.
                        if (abilities.Length > 0) {
                            abilities = data;
                            index = lengthOfArray(data);
                        }else{
                            abilities = new String[10];
                        }
                    }
                }
                while (line != null);
                r.Close();
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e);
        }
        findDefaultUnlockedAbilities();

        // Listed names are re-enabled with firstTime false, so no file write or nested PreLoad
        // happens. The scan stops at the first empty entry, while null entries reach unlockAbility
        // and return there.
        foreach (string ability in abilities)
        {
            if(ability == string.Empty){
                break;
            }
            unlockAbility(ability , false);
        }

        spellUI.loadUnlockedSpells(abilities);
    }

    public void resetAbilities(){
        PlayerPrefs.SetInt("AbilitiesInitiated", 0);
        PlayerPrefs.SetInt("AbilityIndex", 0);
        // With the file emptied, PreLoad reads no lines, so this call does not replace the array.
        File.WriteAllText(AbilityFilePath, String.Empty);
        PreLoad();
        index = 0;

        // The return value is always true, so the spell book blocks are always destroyed after the
        // defaults are re-enabled.
        if (findDefaultUnlockedAbilities()) {
            spellUI.ReloadUI();
        }
    }

    public void unlockAbility(string abilityName,bool firstTime = true)
    {
        if(string.IsNullOrEmpty(abilityName)){
            return;
        }
        GameObject player = GameObject.FindGameObjectWithTag("Player");
        // Looks the component up by its type name, which is the same string stored in the file.
        Component comp = player.GetComponent(abilityName);
        BaseSpell spell = comp as BaseSpell;
        spell.enabled = true;
        // Only new names on a first unlock are written. After appending, PreLoad re-reads the file
        // and refreshes the spell book.
        if(!AbilityExistsInArray(abilityName) && firstTime){
            addAbilityToLine(abilityName);
            index++;
            PreLoad();
        }
    }

    private void addAbilityToLine(string ability){
        File.AppendAllText(AbilityFilePath ,ability + ',');
    }

    public bool AbilityExistsInArray(string name){
        // Stops at the first null or empty slot and treats everything after it as unused.
        foreach(string ability in abilities) {
            if(string.IsNullOrEmpty(ability)) {
                return false;
            }
            if(ability == name){
                return true;
            }
        }
        return false;
    }

    private int lengthOfArray(string[] arr) {
        int index = 0;
        foreach(string item in arr) {
            if(string.IsNullOrEmpty(item)){
                return index;
            }
            index++;
        }
        return index;
    }

    public string[] getAbilityList(){
        return abilities;
    }
}
