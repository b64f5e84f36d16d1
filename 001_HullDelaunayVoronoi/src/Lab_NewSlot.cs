/*
 * Opens the deck view and hides the first option button before work starts. Work_1 repeats the
 * deck button call and ends the situation.
 */
using UnityEngine;

public class Lab_NewSlot : Situation {

	void Start () {
		
	}
	
	void Update () {
		
	}

	public override void BeforeWork() {
		GameSceneManager.instance.DeckButtonWork();
		SituationManager.instance.nowSituationInfo.buttonList[0].SetActive(false);
	}

	public override void Work_1() {
		GameSceneManager.instance.DeckButtonWork();
		SituationManager.instance.SituationDone();
		base.Work_1();
	}
}
