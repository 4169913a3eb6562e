/*
 * Drives UITween components by group name. Awake collects the active UITweens in the scene once,
 * and each method then calls the same method on those whose tweenName matches. SingTon creates a
 * GameObject carrying this component on first use and returns that instance afterward.
 */
using UnityEngine;

public class UITweenCtrl : MonoBehaviour
{
	private static UITweenCtrl sington;
	
	public UITween[] uiTweens;

	void Awake(){		
		// The list is fixed at Awake, so UITweens created or activated later are not included.
		uiTweens = FindObjectsOfType<UITween>();
	}

	public bool GetIsTweening(string tweenName)
	{
		for(int i=0;i<uiTweens.Length;i++){
			UITween ts = uiTweens[i];
			// Returns true if any member of the group is still tweening. An unknown name gives
			// false.
			if(ts.tweenName==tweenName&&ts.isTweening){
				return true;
			}
		}
		return false;
	}
		
	public void Show(string tweenName){
		for(int i=0;i<uiTweens.Length;i++){
			UITween ts = uiTweens[i];
			if(ts.tweenName==tweenName){
				ts.Show();
			}
		}
	}
	
	public void Hide(string tweenName){
		for(int i=0;i<uiTweens.Length;i++){
			UITween ts = uiTweens[i];
			if(ts.tweenName==tweenName){
				ts.Hide();
			}
		}
	}
	
	public void SetShow(string tweenName){
		for(int i=0;i<uiTweens.Length;i++){
			UITween ts = uiTweens[i];
			if(ts.tweenName==tweenName){
				ts.SetShow();
			}
		}
	}
	
	public void SetHide(string tweenName){
		for(int i=0;i<uiTweens.Length;i++){
			UITween ts = uiTweens[i];
			if(ts.tweenName==tweenName){
				ts.SetHide();
			}
		}
	}
	
	public static UITweenCtrl SingTon()
	{
		// sington is assigned only here, so a UITweenCtrl placed in a scene by hand is never
		// returned.
		if(sington==null){
			GameObject go = new GameObject();
			go.name = "UITweenCtrl";
			UITweenCtrl ctr = go.AddComponent<UITweenCtrl>();
			sington = ctr;
			return ctr;
		}else{
			return sington;
		}
	}
}
