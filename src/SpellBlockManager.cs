/*
 * Fills the spell book with one UI block per unlocked ability, reading the thumbnail, name,
 * description, mana cost and key from an AbilityInfo on the spell's projectile. AbilityManager
 * passes its ability array to loadUnlockedSpells and calls ReloadUI on reset. addedAbilities
 * records which names already have a block.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SpellBlockManager : MonoBehaviour {
  private AbilityManager abilityManager;
  private List<string> addedAbilities;
  public Image block;
  // Use this for initialization
  void Awake() {
    this.addedAbilities = new List<string>();
    // Done in Awake so the reference exists before other Start methods call in.
    this.abilityManager = GameObject.FindWithTag("GM").GetComponent<AbilityManager>();
  }

  // Update is called once per frame
  void Update() {}

  public void loadUnlockedSpells(string[] abilityList) {
    foreach (string AbilityString in abilityList) {
      // The ability array is filled from the front, so the first empty slot ends the list.
      if(string.IsNullOrEmpty(AbilityString)) {
        break;
      }
      if(!addedAbilities.Contains(AbilityString)) {
        createUiBlock(AbilityString);
      }        
    }
  }

  public void notifySpellChange(string name) {
    // Creates a block without the duplicate check that loadUnlockedSpells applies.
    createUiBlock(name);
  }

  private void createUiBlock(string ability) {
    GameObject player = GameObject.FindWithTag("Player");

    Image uiBlock = Instantiate(block, transform.position, transform.rotation);
    uiBlock.transform.SetParent(transform);
    uiBlock.transform.localScale = new Vector2(1, 1);

    BaseSpell spell = (player.GetComponent(ability) as BaseSpell);
    AbilityInfo info = spell.Projectile.GetComponent<AbilityInfo>();
    if (info != null) { //If this ability has an AbilityInfo script
      // Children are addressed by index, so the block prefab must keep this child order.
      uiBlock.transform.GetChild(1).GetComponent<Image>().sprite = info.thumbnail;
      uiBlock.transform.GetChild(2).GetComponent<Text>().text = info.name; //ability title
      uiBlock.transform.GetChild(3).GetComponent<Text>().text = info.desc; //ability description
      uiBlock.transform.GetChild(4).GetComponent<Text>().text = (info.manacost).ToString();  //ability mana cost
      uiBlock.transform.GetChild(5).GetComponent<Text>().text = info.key;  //ability key
    }

    // Recorded even when no AbilityInfo was found, so loadUnlockedSpells will not build the block
    // again.
    this.addedAbilities.Add(ability);
  }
  public void ReloadUI() {
    // Walks the children from last to first while destroying them.
    for(int i = transform.childCount -1;i>=0 ;i--) {
      Destroy(transform.GetChild(i).gameObject);
    }
  }
}
