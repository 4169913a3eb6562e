/*
 * Moves a transform between showPosition and hidePosition with HOTween, in local or world space
 * depending on isLocal. Awake can take the current position as the hide position, and it snaps
 * there when hideAtFirst is set. Show and Hide tween using the base class's times, eases and
 * delays, then call TweenOver to clear isTweening. SetShow and SetHide jump to the position at
 * once.
 */
using UnityEngine;
using Holoville.HOTween;

public class UIPositionTween : UITween
{
    public Vector3 showPosition;
    public Vector3 hidePosition;
	public bool hidePositionFromNow=false;
	public bool isLocal = true;
	/// <summary>
	/// The capture happens before the hideAtFirst snap, so the pose placed in the scene becomes the
	/// hidden one.
	/// </summary>
	void Awake(){
		if(isLocal){
			if(hidePositionFromNow){
				hidePosition = transform.localPosition;
			}
		}else{
			if(hidePositionFromNow){
				hidePosition = transform.position;
			}
		}
		if(hideAtFirst){
			SetHide();
		}
	}

    public   override  void Show()    
    {
        base.Show();
		if(isLocal){
	        // HOTween finds the property by this name string, so it must match a Transform
	        // property exactly.
	        HOTween.To(this.transform, tweenShowTime,
	            new TweenParms().Prop("localPosition", showPosition).Ease(ShowEaseType).Delay(showDelayTime)
	            .UpdateType(updateType).OnComplete(TweenOver));
		}else{
	        HOTween.To(this.transform, tweenShowTime,
	            new TweenParms().Prop("position", showPosition).Ease(ShowEaseType).Delay(showDelayTime)
	            .UpdateType(updateType).OnComplete(TweenOver));
		}
    }
    public   override  void Hide()        
    {
        base.Hide();
		if(isLocal){
	        HOTween.To(this.transform, tweenHideTime,
	            new TweenParms().Prop("localPosition", hidePosition).Ease(HideEaseType).Delay(hideDelayTime)
	            .UpdateType(updateType).OnComplete(TweenOver));
		}else{
	        HOTween.To(this.transform, tweenHideTime,
	            new TweenParms().Prop("position", hidePosition).Ease(HideEaseType).Delay(hideDelayTime)
	            .UpdateType(updateType).OnComplete(TweenOver));
		}
    }
    public   override  void SetHide()    
    {
        base.SetHide();
        // This stops any running tween on this transform, including tweens from other UITween
        // components on it, so none can overwrite the snap. Killed tweens never call TweenOver, so
        // it is called here for each component that tweens this transform.
        HOTween.Kill(this.transform);
        // UITKSpriteColorTween is skipped because its tween targets the sprite, not the transform,
        // so Kill leaves that tween running.
        foreach (UITween tween in GetComponents<UITween>())
            if (!(tween is UITKSpriteColorTween)) tween.TweenOver();
		if(isLocal){
        	transform.localPosition = hidePosition;
		}else{
			transform.position = hidePosition;
		}
	}
    public   override  void SetShow()    
    {
        base.SetShow();
		if(isLocal){
			transform.localPosition = showPosition;
		}else{
			transform.position = showPosition;
		}
	}
}
