/*
 * Fills the instruction panel for a given instruction set and page by picking one inspector-set
 * text and sprite, writing the text to both labels and toggling which helper objects are visible.
 * Set 1 is a five-page tutorial: its first four pages use the basic panel with pointing hands and
 * no fade, while its fifth page and every other set use the pick-representation panel over the
 * fade. Set 3 has three pages, and sets 2 and 4 through 8 have one each.
 */
using UnityEngine;
using WorldWarII;
using UnityEngine.UI;

public class InstructionsHandler : MonoBehaviour 
{

	public string _Shoot;
	public string _Rotate;
	public string _Missions;
	public string _Health;
	public string _NormalAI;
	public string _Drone;
	public string _WhiteEyeAI;
	public string _GreenPoint;
	public string _PinkPoint;
	public string _Civilians;
	public string _Truck;
	public string _Helicopter;
	public string _TrainJeep;
	public string _Boss;
	public string _ProtectPlayer;

	public Sprite spr_Shoot;
	public Sprite spr_Rotate;
	public Sprite spr_Missions;
	public Sprite spr_Health;
	public Sprite spr_NormalAI;
	public Sprite spr_Drone;
	public Sprite spr_WhiteEyeAI;
	public Sprite spr_GreenPoint;
	public Sprite spr_PinkPoint;
	public Sprite spr_Civilians;
	public Sprite spr_Truck;
	public Sprite spr_Helicopter;
	public Sprite spr_TrainJeep;
	public Sprite spr_Boss;
	public Sprite spr_ProtectedPlayer;


	public Text InsText;
	public Text BasicInsTex;
	public Image InsImg;
	public GameObject obj_PickRepresentation;
	public GameObject obj_Fade;
	public GameObject obj_BasicIns;

	public GameObject obj_ShootHand;
	public GameObject obj_RotateHand;
	public GameObject obj_MissionHand;
	public GameObject obj_PlayerDetails;


	
	public void OnSetInstructions(int insId,int PageID)
	{
		// Every call starts from a hidden panel over the fade; each branch then turns on only what
		// its page needs.
		obj_BasicIns.SetActive (false);
		obj_PickRepresentation.SetActive (false);
		obj_Fade.SetActive (true);
		string insStr = string.Empty;
		Sprite insSpr = null;
		if (insId == 1) 
		{
			// Clears all hands and the player details, so only the current page's helper remains
			// after paging.
			obj_ShootHand.SetActive(false);
			obj_RotateHand.SetActive(false);
			obj_MissionHand.SetActive(false);
			obj_PlayerDetails.SetActive(false);
			if(PageID==1)
			{
				obj_ShootHand.SetActive(true);
				obj_BasicIns.SetActive (true);
				obj_Fade.SetActive (false);
				// Page 1 sets no sprite, so InsImg is left with a null sprite.
				insStr = _Shoot;
			}
			else if(PageID==2)
			{
				obj_RotateHand.SetActive(true);
				// Loops the rotate hand back and forth to local x -400, taking one second each
				// way.
				iTween.MoveTo(obj_RotateHand,iTween.Hash("x",-400,"islocal",true,"time",1.0f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
				obj_BasicIns.SetActive (true);
				obj_Fade.SetActive (false);
				insStr = _Rotate;
				insSpr = spr_Rotate;
			}
			else if(PageID==3)
			{
				obj_MissionHand.SetActive(true);
				obj_BasicIns.SetActive (true);
				obj_Fade.SetActive (false);
				insStr = _Missions;
				insSpr = spr_Missions;
			}
			else if(PageID==4)
			{
				obj_PlayerDetails.SetActive(true);
				obj_BasicIns.SetActive (true);
				obj_Fade.SetActive (false);
				insStr = _Health;
				insSpr = spr_Health;
			}
			else if(PageID==5)
			{
				obj_PickRepresentation.SetActive (true);
				insStr = _NormalAI;
				insSpr = spr_NormalAI;
			}
		}
		else if(insId == 2)
		{
			obj_PickRepresentation.SetActive (true);
			insStr = _Civilians;
			insSpr = spr_Civilians;
		}
		else if(insId == 3)
		{
			obj_PickRepresentation.SetActive (true);
			if(PageID==1)
			{
				insStr = _GreenPoint;
				insSpr = spr_GreenPoint;
			}
			else if(PageID==2)
			{
				insStr = _PinkPoint;
				insSpr = spr_PinkPoint;
			}
			else if(PageID==3)
			{
				insStr = _WhiteEyeAI;
				insSpr = spr_WhiteEyeAI;
			}
		}
		else if(insId == 4)
		{
			obj_PickRepresentation.SetActive (true);
			insStr = _Drone;
			insSpr = spr_Drone;
		}
		else if(insId == 5)
		{
			obj_PickRepresentation.SetActive (true);
			insStr = _Truck;
			insSpr = spr_Truck;
		}
		else if(insId == 6)
		{
			obj_PickRepresentation.SetActive (true);
			insStr = _Boss;
			insSpr = spr_Boss;
		}
		else if(insId == 7)
		{
			obj_PickRepresentation.SetActive (true);
			insStr = _ProtectPlayer;
			insSpr = spr_ProtectedPlayer;
		}
		else if(insId == 8)
		{
			obj_PickRepresentation.SetActive (true);
			insStr = _TrainJeep;
			insSpr = spr_TrainJeep;
		}
		// Concatenating with string.Empty turns a null inspector string into an empty label; an
		// unknown set or page leaves both labels empty and the sprite null.
		InsText.text = string.Empty + insStr;
		BasicInsTex.text = string.Empty + insStr;
		InsImg.sprite = insSpr;

	}
}
