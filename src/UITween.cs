/*
 * Base class for the show and hide tween components. It holds the shared timing, easing and
 * grouping settings and tracks isTweening, which Show and Hide set and TweenOver clears.
 * Subclasses call these base methods before doing their own work. When autoPlay is set, Start
 * calls Show after the subclass Awake has already applied hideAtFirst.
 */
using UnityEngine;
using Holoville.HOTween;

public class UITween : MonoBehaviour
{
	public float showDelayTime = 0f;
	public float hideDelayTime = 0f;
	public EaseType ShowEaseType;       
    public EaseType HideEaseType;           
    public UpdateType updateType;               
	public bool isTweening  = false;
	/// <summary>
	/// UITweenCtrl uses this name to drive every component in the same group together.
	/// </summary>
	public string tweenName=string.Empty;
	public float  tweenShowTime = 0.5f;
	public float tweenHideTime = 0.5f;
	public bool hideAtFirst = true;//Awake
	public bool autoPlay = false;

	void Start(){
		if(autoPlay){
			Show();
		}
	}
	
	public virtual void Show()
    {
		isTweening = true;
	}
	public virtual  void Hide()        
    {
		isTweening = true;
	}
	public virtual  void SetShow()    
    {	
    }
	public virtual void SetHide()    
    { 
    }

	public virtual void TweenOver()
	{
		isTweening = false;
	}
}
