/*
 * Rotates a transform between showRotation and hideRotation, given as Euler angles, with HOTween,
 * in local or world space depending on isLocal. It uses the same Awake capture, tween and snap
 * flow as UIPositionTween.
 */
using UnityEngine;
using Holoville.HOTween;

public class UIRotationTween : UITween
{
	public Vector3 showRotation;
	public Vector3 hideRotation;
	public bool hideRotationFromNow=false;
	public bool isLocal = true;
	void Awake(){
		if(isLocal){
			if(hideRotationFromNow){
				// eulerAngles comes back normalized to 0–360, so a rotation entered as -90 is
				// stored as 270.
				hideRotation = transform.localRotation.eulerAngles;
			}
		}else{
			if(hideRotationFromNow){
				hideRotation = transform.rotation.eulerAngles;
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
			HOTween.To(this.transform, tweenShowTime,
		            new TweenParms().Prop("localRotation", showRotation).Ease(ShowEaseType).Delay(showDelayTime)
		            .UpdateType(updateType).OnComplete(TweenOver));
		}else{
			HOTween.To(this.transform, tweenShowTime,
		            new TweenParms().Prop("rotation", showRotation).Ease(ShowEaseType).Delay(showDelayTime)
		            .UpdateType(updateType).OnComplete(TweenOver));
		}
	}
	public   override  void Hide()        
	{
		base.Hide();
		if(isLocal){
			HOTween.To(this.transform, tweenHideTime,
		            new TweenParms().Prop("localRotation", hideRotation).Ease(HideEaseType).Delay(hideDelayTime)
		            .UpdateType(updateType).OnComplete(TweenOver));
		}else{
			HOTween.To(this.transform, tweenHideTime,
		            new TweenParms().Prop("rotation", hideRotation).Ease(HideEaseType).Delay(hideDelayTime)
		            .UpdateType(updateType).OnComplete(TweenOver));
		}
	}
	public   override  void SetHide()    
	{
		// Nothing is killed here, so a Show or Hide tween still running on this transform keeps
		// rotating after the snap.
		base.SetHide();
		if(isLocal){
			// Quaternion.Euler applies the z rotation, then x, then y.
			transform.localRotation = Quaternion.Euler(hideRotation);
		}else{
			transform.rotation = Quaternion.Euler(hideRotation);
		}
	}
	public   override  void SetShow()    
	{
		base.SetShow();
		if(isLocal){
			transform.localRotation = Quaternion.Euler(showRotation);
		}else{
			transform.rotation = Quaternion.Euler(showRotation);
		}
	}
}
