/*
 * Fades a tk2dBaseSprite's color between showColor and hideColor with HOTween, and turns the
 * renderer off whenever the resulting alpha is exactly 0. Show and Hide switch the renderer on
 * before tweening so the fade can be seen. TweenOver and SetHide turn it off again if alpha ended
 * at 0.
 */
using UnityEngine;
using Holoville.HOTween;

public class UITKSpriteColorTween : UITween
{
	public Color showColor = new Color(1f,1f,1f,1f);
	public Color hideColor = new Color(1f,1f,1f,1f);
	public bool hideColorFromNow=false;
	
	public tk2dBaseSprite sprite;

	void Awake(){
		// A tk2dBaseSprite must be on this GameObject. It is fetched before hideColorFromNow reads
		// its color.
		sprite = GetComponent<tk2dBaseSprite>();
		if(hideColorFromNow){
			hideColor = sprite.color;
		}
		if(hideAtFirst){
			SetHide();
		}
	}
		
	public   override  void Show()    
	{
		base.Show();
		renderer.enabled = true;
		HOTween.To(sprite, tweenShowTime,
				new TweenParms().Prop("color", showColor).Ease(ShowEaseType).Delay(showDelayTime)
				.UpdateType(updateType).OnComplete(TweenOver));
	}
	public   override  void Hide()        
	{
		base.Hide();
		renderer.enabled = true;
		HOTween.To(sprite, tweenHideTime,
				new TweenParms().Prop("color", hideColor).Ease(HideEaseType).Delay(hideDelayTime)
				.UpdateType(updateType).OnComplete(TweenOver));
	}
	public   override  void SetHide()    
	{
		base.SetHide();
		renderer.enabled = true;
		sprite.color = hideColor;
		// The comparison is exact, so an alpha such as 0.001 leaves the renderer on.
		if(sprite.color.a==0){
			renderer.enabled = false;
		}else{
			renderer.enabled = true;
		}
	}
	public   override  void SetShow()    
	{
		base.SetShow();
		renderer.enabled = true;
		sprite.color = showColor;
	}
	public   override  void TweenOver ()    
	{
		base.TweenOver();
		if(sprite.color.a==0){
			renderer.enabled = false;
		}else{
			renderer.enabled = true;
		}	
	}
}
