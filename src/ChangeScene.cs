/*
 * Fades a full-screen texture in, loads the scene named loadName once it is opaque, then fades it
 * back out over the new scene and destroys itself. StartChange creates the fader from the
 * Resources prefab "changer" and keeps it across the load, but only if no object named "changer"
 * already exists.
 */
using UnityEngine;

public class ChangeScene : MonoBehaviour
{
	public Texture image;
	public float nowalpha = 0f;
	public float addtime = 5f;
	double lastTime;
	public bool isOut = true;
	public string loadName = string.Empty;

	public static  string lastSceneName =  string.Empty;
	// Use this for initialization
	void Start ()
	{
		lastTime = Time.realtimeSinceStartup;
	}
	
	// Update is called once per frame
	void Update ()
	{
		float gtime = Time.realtimeSinceStartup - (float)lastTime;
		if(isOut){
			// Alpha moves by addtime per real second, so addtime 2 gives a 0.5 s fade each way.
			// Using real time keeps the fade running when timeScale is 0.
			nowalpha += gtime*addtime;
			if(nowalpha>=1f){
				nowalpha = 1f;
				isOut = false;
				// This static field keeps the name of the scene being left, and it survives the
				// load.
				lastSceneName = Application.loadedLevelName;
				Application.LoadLevel(loadName);
			}
		}else{
			nowalpha -= gtime*addtime;
			if(nowalpha<=0f){
				Destroy(gameObject);
			}
		}
		lastTime = Time.realtimeSinceStartup;
	}

	public void OnGUI() 
	{ 
		GUI.depth = 0;
		Color oldColor = GUI.color;
		GUI.color = new Color( 1f,1f,1f,nowalpha);  //透明
		GUI.DrawTexture( new Rect( 0, 0, Screen.width, Screen.height ),image); 
		GUI.color = oldColor;
	}

	public static void StartChange(string scenename,float caddtime = 2f){
		if(!GameObject.Find("changer")){
			GameObject changer = (GameObject)GameObject.Instantiate(Resources.Load("changer"));
			GameObject.DontDestroyOnLoad(changer);
			changer.GetComponent<ChangeScene>().addtime = caddtime;
			changer.GetComponent<ChangeScene>().loadName = scenename;
			changer.name = "changer";
		} 
	}
}
