/*
 * Toggles a mission bar between a locked and an unlocked look by swapping the top sprite, showing
 * or hiding the check mark and moving the coin; unlocking with fanfare also plays a sound and a
 * brief scale pulse.
 */
using UnityEngine;
using Holoville.HOTween;

public class MissionBar : MonoBehaviour {
	public int id;
	public SpriteRenderer top;
	public Sprite unlock;
	public Sprite loc;
	public tk2dTextMesh title;
	public tk2dTextMesh goal;
	public tk2dTextMesh result;
	public Transform yes;
	public Transform coin;
	// Use this for initialization
	void Start () {
	

	}


	
 public void SetToUnlock(){
		SetUnLock ();
		Main.Sington ().Play2DSound ("missionunlock", 1f, 1f, 0f, 0f);
		// Two yoyo loops of 0.1s scale up to 1.1 and back, so the bar ends at its starting scale
		// after 0.2s.
		Holoville.HOTween.HOTween.To (transform, 0.1f, new TweenParms().Prop("localScale",new Vector3(1.1f,1.1f,1.1f)).Delay(0f).UpdateType(UpdateType.Update)
		                              .Loops(2,LoopType.YoyoInverse).Ease(Holoville.HOTween.EaseType.EaseInOutSine) );		
	}
	public void SetLock(){
		top.sprite = loc;
		// Zero scale hides the check mark while leaving it active.
		yes.localScale = Vector3.zero;
		coin.localPosition = new Vector3 (1.88f, 0, -0.1f);
	}
	
	public void SetUnLock(){

		top.sprite = unlock;
		
		yes.localScale = Vector3.one;
		// Coin sits 0.09 higher than in the locked layout.
		coin.localPosition = new Vector3 (1.88f, 0.09f, -0.1f);
		yes.transform.localPosition = new Vector3 (1.6214f, -0.06933f, -0.035723f);

	}
}
