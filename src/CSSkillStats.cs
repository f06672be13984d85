/*
 * Fills this object's UILabel in Start by scanning DataStore's skill list for skillId. It shows
 * the cooldown with an "s" suffix when isCooldown is set, otherwise the damage.
 */
using UnityEngine;

public class CSSkillStats : MonoBehaviour {

	public string skillId;
	public bool isCooldown;
	
	private UILabel label;
	
	void Awake(){
		label = GetComponent<UILabel>();
		
	}
	
	void Start(){
		// No match leaves the label untouched; with duplicate ids, the last match wins.
		for(int i=0;i< DataStore.Instance.skillList.Length;i++){
			if(DataStore.Instance.skillList[i].id == skillId){
				if(isCooldown){
					label.text = DataStore.Instance.skillList[i].cooldown.ToString()+"s";
				}
				else{
					label.text = DataStore.Instance.skillList[i].damage.ToString();
				}
			}
		}
	}
}
