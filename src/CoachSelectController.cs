/*
 * Builds the coach roster screen. Start spawns one button per coach under List, fills each from
 * the saved ownership and scout flags, then highlights the saved coach. Clicking a coach previews
 * it by redrawing every Frame2 and the ability and personality texts, and enables
 * CoachSelectButton only when the preview differs from the saved coach. CoachSelectButton opens
 * ConfirmPanel, whose Yes handler writes the preview into GameData.Coach, saves, and redraws the
 * roster. Children are found by their 1-based names, and selectedCoachId carries the preview from
 * the click handler to the confirm handler.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CoachSelectController : MonoBehaviour {

	public GameObject CharaPrefab;

	public GameObject List;

	public GameObject ConfirmPanel;
	
	public Button CoachSelectButton;

	public Sprite SelectedFrame;

	public Sprite SelectedFrame2;
	
	public Text AbilityText;
	
	public Text PersonalityText;
	
	/// <summary>
	/// 1-based id of the coach last clicked in OnClick_Chara, committed by OnClick_ConfirmPanelYes;
	/// it stays 0 until a coach is clicked.
	/// </summary>
	private int selectedCoachId;
	
	/// <summary>
	/// Shared by every handler, which sets it on entry and ignores input while it is true. The back
	/// handler never clears it, so once a scene change starts every later click is dropped.
	/// </summary>
	private bool isButtonPressed = false;
	
	// Use this for initialization
	void Start ()
	{
		// setCoachData and selectCurrentCoach look children up by the names given in
		// createCoachObjects, so the objects must be created first.
		createCoachObjects();
		setCoachData();
		selectCurrentCoach();
		AdManager.ShowBanner(AdManager.BannerPosition.Bottom);
		AdManager.ShowInterAd(0);
	}


	void createCoachObjects()
	{
		for (int i = 0; i < ConstValue.CoachCount; i++)
		{
			GameObject newChara = Instantiate (CharaPrefab);
			newChara.transform.SetParent (List.transform);
			newChara.transform.localScale = new Vector3 (1, 1, 1);
			// Names run 1 to CoachCount, so the third object is "3", and every later Find builds
			// paths such as "3/Image" from these names.
			newChara.name = ((i + 1)).ToString();
			// A fresh copy per iteration is needed because the for-loop variable i is one shared
			// variable; capturing it would make every listener see its final value, CoachCount.
			int index = i + 1;
			newChara.GetComponent<Button>().onClick.AddListener(() => OnClick_Chara(index));
		}
	}

	void setCoachData()
	{
		for (int i = 0; i < ConstValue.CoachCount; i++)
		{
			// Ownership is tested first, so a coach flagged in both CycleCoachList and
			// CoachScoutList is shown as owned. Scouted but unowned coaches show portrait and name
			// but are dimmed and disabled; all others get the lock icon and are disabled.
			bool isGet = SingletonMonoBehaviour<GameData>.Instance.CycleCoachList[i];
		    if (isGet)
			{
				GameObject foundImage = List.transform.Find(((i + 1)) + "/Image").gameObject;
				if (foundImage != null)
				{
					// The sprite path is Sprites/Common/Coach/ followed by the PictureId of the
					// coach at the same 0-based index.
					foundImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprites/Common/Coach/" 
						+ SingletonMonoBehaviour<DbData>.Instance.CoachList[i].PictureId);
				}			
				GameObject foundText = List.transform.Find(((i + 1)) + "/Name").gameObject;
				if (foundText != null) {
					// (i + 1) - 1 equals i, so this reads the same entry as the portrait above.
					foundText.GetComponent<Text> ().text = SingletonMonoBehaviour<DbData>.Instance.CoachList[((i + 1)) - 1].Name;		
				}	
			} 
			else if (SingletonMonoBehaviour<GameData>.Instance.CoachScoutList[i])
			{
				GameObject foundImage = List.transform.Find(((i + 1)) + "/Image").gameObject;
				if (foundImage != null)
				{
					foundImage.GetComponent<Image> ().sprite = Resources.Load<Sprite> ("Sprites/Common/Coach/" 
						+ SingletonMonoBehaviour<DbData>.Instance.CoachList[i].PictureId);
				}			
				GameObject foundText = List.transform.Find(((i + 1)) + "/Name").gameObject;
				if (foundText != null) {
					foundText.GetComponent<Text> ().text = SingletonMonoBehaviour<DbData>.Instance.CoachList[i].Name;		
				}
				GameObject foundFrame = List.transform.Find(((i + 1)) + "/Frame2").gameObject;
				if (foundFrame != null) {
					// Grey at 0.4 alpha marks a scouted coach that cannot be picked; OnClick_Chara
					// reapplies this same tint.
					foundFrame.GetComponent<Image>().color = new Color(0.8f, 0.8f, 0.8f ,0.4f );	
				}
				GameObject foundButton = List.transform.Find(((i + 1)).ToString()).gameObject;
				if (foundButton != null) {
					foundButton.GetComponent<Button>().interactable = false;
				}
			}
			else
			{
				GameObject foundButton = List.transform.Find(((i + 1)).ToString()).gameObject;	
				if (foundButton != null) {
					List.transform.Find(((i + 1)) + "/Image").gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite> ("Sprites/Common/Icon/icon_lock");
					foundButton.GetComponent<Button>().interactable = false;
				}
			}
		}
	}
	
	void selectCurrentCoach()
	{
		// GameData.Coach is a 1-based id, hence the -1; a value of 0 would index -1 and fall out
		// of range.
		CoachEntity foundCoach = SingletonMonoBehaviour<DbData>.Instance.CoachList[SingletonMonoBehaviour<GameData>.Instance.Coach-1];	
		// Finding the frame by SerialId relies on SerialId matching the 1-based child name set in
		// createCoachObjects.
		GameObject foundFrame = List.transform.Find(foundCoach.SerialId + "/Frame2").gameObject;
		if (foundFrame != null) {	
			Image image = foundFrame.GetComponent<Image>();
			image.sprite = SelectedFrame2;
			// Keeps the frame's RGB and replaces only its alpha.
			image.color = new Color(image.color.r, image.color.g, image.color.b ,255);
			// Finds the skill by the coach's SkillId, as the click handlers do.
			foreach (var skill in SingletonMonoBehaviour<DbData>.Instance.CoachSkillList){
				if (skill.SkillId == foundCoach.SkillId) {
					AbilityText.text = skill.Comment;
					break;
				}
			}
			// The same SerialId-to-position match makes this the entry already held in foundCoach.
			PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[foundCoach.SerialId-1].Personality;
		}
	}
	
	public void OnClick_BackButon()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;
			
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0f);	
		
		// Returns to the scout scene when the player came from it, otherwise to the main scene.
		if(SingletonMonoBehaviour<GameData>.Instance.PreviousScenesId== (int)ScenesId.S10_Scout)
		{
			SceneUtil.SceneChange ("S10_Scout",0.2f,Color.black);	
		}
		else
		{
			SceneUtil.SceneChange ("S4_Main",0.2f,Color.black);	
		}	
	}
	
	public void OnClick_Chara(int index)
	{
		if (isButtonPressed) return;
		isButtonPressed = true;

		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);	
		
		// index is the 1-based id bound to the button in createCoachObjects.
		selectedCoachId = index;
		for (int i = 1; i <= ConstValue.CoachCount; i++) 
		{			
			GameObject foundFrame = List.transform.Find(i + "/Frame2").gameObject;
			Image image = foundFrame.GetComponent<Image>();
			// The saved coach is tested first, so it keeps SelectedFrame2 even when clicked.
			// Example: Coach = 2, click 5 gives frame 2 SelectedFrame2, frame 5 SelectedFrame,
			// texts for coach 5 and the select button on; clicking 2 next leaves only frame 2 lit
			// and turns the button off.
			if(i == SingletonMonoBehaviour<GameData>.Instance.Coach)
			{
				image.sprite = SelectedFrame2;
				image.color = new Color(image.color.r, image.color.g, image.color.b ,255);
				// Both highlight branches read selectedCoachId, not i, so the texts always
				// describe the clicked coach.
				AbilityText.text = SingletonMonoBehaviour<DbData>.Instance.getCoachSkill(SingletonMonoBehaviour<DbData>.Instance.CoachList[selectedCoachId-1].SkillId).Comment;
				PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[selectedCoachId-1].Personality;
			}
			else if(i == selectedCoachId)
			{
				image.sprite = SelectedFrame;
				image.color = new Color(image.color.r, image.color.g, image.color.b ,255);
				AbilityText.text = SingletonMonoBehaviour<DbData>.Instance.getCoachSkill(SingletonMonoBehaviour<DbData>.Instance.CoachList[selectedCoachId-1].SkillId).Comment;
				PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[selectedCoachId-1].Personality;
			}
			else if (SingletonMonoBehaviour<GameData>.Instance.CoachScoutList[i - 1] && !SingletonMonoBehaviour<GameData>.Instance.CycleCoachList[i - 1] ) {
				// Every frame not highlighted is reset: scouted but unowned frames get their dim
				// tint back and the rest become fully transparent.
				image.color = new Color(0.8f, 0.8f, 0.8f, 0.4f);		
				image.sprite = null;
			}					   
			else 
			{
				image.color = new Color(image.color.r, image.color.g, image.color.b ,0);	
				image.sprite = null;
			}
		}
		// Selecting is only offered when the preview differs from the saved coach.
		if (selectedCoachId == SingletonMonoBehaviour<GameData>.Instance.Coach) 
		{			
			CoachSelectButton.interactable = false;			
		} 
		else
		{		
			CoachSelectButton.interactable = true;			
		}
		isButtonPressed = false;
	}
	
	public void OnClick_CoachSelectButton()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;
			
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
		
		// Nothing is committed here; the Yes and No handlers of ConfirmPanel decide.
		ConfirmPanel.SetActive(true);
		
		isButtonPressed = false;
	}
	
	public void OnClick_ConfirmPanelYes()
	{	
		if (isButtonPressed) return;
		isButtonPressed = true;
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_click", 0f);
			
		ConfirmPanel.SetActive(false);
		// Every frame but the chosen one is cleared to transparent, which also wipes the dim tint
		// of scouted frames; setCoachData below reapplies it, so it must run after this loop.
		for (int i = 1; i <= ConstValue.CoachCount; i++) 
		{			
			GameObject foundFrame = List.transform.Find(i + "/Frame2").gameObject;
			Image image = foundFrame.GetComponent<Image>();
			if(i == selectedCoachId)
			{
				image.sprite = SelectedFrame2;
				image.color = new Color(image.color.r, image.color.g, image.color.b ,255);
				// The write and save happen only when i reaches selectedCoachId; if it is 0, no
				// slot matches and nothing is saved.
				SingletonMonoBehaviour<GameData>.Instance.Coach = selectedCoachId;
				SingletonMonoBehaviour<GameData>.Instance.Save();
				AbilityText.text = SingletonMonoBehaviour<DbData>.Instance.getCoachSkill(SingletonMonoBehaviour<DbData>.Instance.CoachList[selectedCoachId-1].SkillId).Comment;
				PersonalityText.text = SingletonMonoBehaviour<DbData>.Instance.CoachList[selectedCoachId-1].Personality;
			}
			else 
			{
				image.color = new Color(image.color.r, image.color.g, image.color.b ,0);	
				image.sprite = null;
			}
		}
		
		setCoachData();
		
		// The saved coach now equals the preview, so the button stays off until another coach is
		// clicked.
		CoachSelectButton.interactable = false;
		
		isButtonPressed = false;
	}
	
	public void OnClick_ConfirmPanelNo()
	{
		if (isButtonPressed) return;
		isButtonPressed = true;
		
		SingletonMonoBehaviour<SoundManager>.Instance.PlaySE("se_cancel", 0f);

		// Only hides the panel; the preview highlight, texts and selectedCoachId are kept, so the
		// select button can reopen it.
		ConfirmPanel.SetActive(false);	
		
		isButtonPressed = false;
	}
}
