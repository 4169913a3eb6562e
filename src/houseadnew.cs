/*
 * Fetches a remote banner over HTTP, shows its image on this object's tk2d sprite and opens its
 * link when the tk2d button is pressed. Start hooks the button and adds a sprite, then loadbanner
 * splits the response on a marker, keeps the second part as the click URL and downloads the image
 * at the third. makeclick fetches the final link from the stored click URL, so it does nothing
 * until loadbanner has stored one.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("NGUI/Interaction/Button")]

public class houseadnew : MonoBehaviour 
{

	private string bannerid="YOUR_BANNER_ID";
	public int timer;
	private Texture2D bannerimg ;
	private string bannerurl;
	private bool loadedinfo;
	private float ratioscale;
	private float newObjectWidth;
	private float newObjectHeight;
	
	public int bwidth = 200;
	public int bheight = 166;
	
	
	public float bxp=.75f;
	public float byp=.4f;
	
	public bool destroyads=false;
	
	
	
	public Material tempmat;
	tk2dBaseSprite spriteInstance = null;
	tk2dSpriteCollectionData spriteCollectionInstance = null;
	public Texture2D texturePackerTexture;
	public TextAsset texturePackerExportFile;
    public tk2dButton button;
	
	void Start () 
	{
	    // Renames the GameObject, so a lookup by its old name no longer finds it.
	    name="housead";
        // Every press starts a new makeclick request.
        button.ButtonPressedEvent += OnClick;
		tk2dSpriteCollectionSize spriteCollectionSize = tk2dSpriteCollectionSize.Explicit(5.0f, 640);

		spriteCollectionInstance = tk2dSpriteCollectionData.CreateFromTexturePacker( spriteCollectionSize, texturePackerExportFile.text, texturePackerTexture );
		GameObject go = gameObject;
		spriteInstance = go.AddComponent<tk2dSprite>();
		
		StartCoroutine(loadbanner());
			
	}
	
	
	void OnClick(tk2dButton evt)
	{
        print("click");
		StartCoroutine(makeclick());
		
	}
	
	IEnumerator loadbanner()
	{
		
		print(	" loadhttp://ads.example/md.request.php?s="+bannerid+"&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");

		
		
		WWW www = new WWW("http://ads.example/md.request.php?s="+bannerid+"&o=YOUR_DEVICE_ID&rt=android_app&u=Mozilla&o2=null&t=0&connection_type=null&listads=&c.mraid=1&sdk=banner&u_wv=MozillaAndroid");

		yield return www;
		string[] arr=  new string[]{"-vg-"};
		// With "-vg-" as the delimiter, a response "a-vg-b-vg-c" gives ["a","b","c"]: index 1 is
		// the click URL and index 2 the image URL.
		arr = www.text.Split(arr, System.StringSplitOptions.None);
		bannerurl = arr[1].ToString();
		www = new WWW(arr[2].ToString());
		
		bannerimg= new Texture2D(300,250, TextureFormat.RGB24, false);
		
		yield return www;
	
		www.LoadImageIntoTexture(bannerimg);
		print("start "+Screen.width);
		float ratioscale = 1f;
		
		newObjectWidth = bwidth;
		newObjectHeight = bheight;
		
		Vector3 scale = new Vector3(Screen.width/800,Screen.height/600,1);
		
		loadedinfo = true;
		
		

		print("loadbanner");
		
		Debug.Log("test "+  www.texture.height);
		tk2dSpriteCollectionSize spriteCollectionSize = tk2dSpriteCollectionSize.Explicit(5.0f, 640);
	
		Rect region = new Rect( 0, 0,   www.texture.width,  www.texture.height );
		Vector2 anchor = new Vector2(region.width / 2.0f, region.height / 2.0f);
		
		
		// A temporary sprite object is built from the downloaded texture, anchored at the image
		// center. Its collection, material and mesh are copied onto this object, and then the
		// temporary object is destroyed.
		GameObject go = tk2dSprite.CreateFromTexture(www.texture, spriteCollectionSize, region, anchor);
		spriteInstance = go.GetComponent<tk2dSprite>();
		spriteCollectionInstance = spriteInstance.Collection;
		
		GetComponent<tk2dSprite>().Collection = spriteInstance.Collection;
		
		GetComponent<Renderer>().material = go.GetComponent<Renderer>().material;
		GetComponent<MeshFilter>().mesh = go.GetComponent<MeshFilter>().mesh;
		
		Destroy(go);
		
	}
	void OnDrawGizmos() {
    }
	
	IEnumerator makeclick()
	{
		// The click URL comes with the banner.
		if (bannerurl == null) yield break;
		// The response body of this request is the link that gets opened.
		WWW www = new WWW(bannerurl+ "&givelink=1");
		
		yield return www;
		Application.OpenURL(www.text);
		
		
	}
void OnDestroy()
 {
	
	print("bye ads");
	 
 }
}
