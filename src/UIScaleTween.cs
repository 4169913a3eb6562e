/*
 * Scales a transform between showScale and hideScale with HOTween, always in local scale. Awake
 * can take the current scale as the hide scale, and it snaps there when hideAtFirst is set.
 */
using UnityEngine;
using Holoville.HOTween;

public class UIScaleTween : UITween
{
    public Vector3 showScale;
    public Vector3 hideScale;
	public bool hideScaleFromNow=false;
	public bool isRelated;
	
	void Awake(){
		if(hideScaleFromNow){
			hideScale = transform.localScale;
		}
		if(hideAtFirst){
			SetHide();
		}
	}

    public override void Show()
    {
		base.Show();
		// isRelated is passed as HOTween's relative flag. When it is true, showScale is added to
		// the current scale instead of being the end value: a scale of (1,1,1) with showScale
		// (0.5,0.5,0.5) ends at (1.5,1.5,1.5).
		HOTween.To(this.transform, tweenShowTime,
		            new TweenParms().Prop("localScale", showScale,isRelated).Ease(ShowEaseType).Delay(showDelayTime)
		            .UpdateType(updateType).OnComplete(TweenOver));
    }
    public override void Hide()        
    {
        base.Hide();
        
		HOTween.To(this.transform, tweenHideTime,
		            new TweenParms().Prop("localScale", hideScale,isRelated).Ease(HideEaseType).Delay(hideDelayTime)
		            .UpdateType(updateType).OnComplete(TweenOver));
    }
    public override void SetHide()    
    {
        base.SetHide();
        // This snap ignores isRelated and sets hideScale as an absolute value.
        transform.localScale = this.hideScale;
    }
    public override void SetShow()    
    {
        base.SetShow();
        transform.localScale = this.showScale;
    }
}
