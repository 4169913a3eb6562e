// Stand-in for the 2D Toolkit plug-in (tk2d), written from the calls that the game's scripts make:
// sprites keep their colour and collection, a sprite made from a texture shows it through its
// material, and a button raises its event when clicked. Left out: building meshes and atlases
// (a TexturePacker export is not read), text rendering, and every other member.
using UnityEngine;

public class tk2dSpriteCollectionSize
{
	public float orthoSize, targetHeight;
	public static tk2dSpriteCollectionSize Explicit(float orthoSize, float targetHeight)
	{
		return new tk2dSpriteCollectionSize { orthoSize = orthoSize, targetHeight = targetHeight };
	}
}

public class tk2dSpriteCollectionData
{
	public Material material;
	public static tk2dSpriteCollectionData CreateFromTexturePacker(tk2dSpriteCollectionSize size, string texturePackerFileContents, Texture texture)
	{
		return new tk2dSpriteCollectionData { material = new Material { mainTexture = texture } };
	}
}

/// <summary>An object that gets a sprite gets a MeshRenderer and a MeshFilter too.</summary>
[RequireComponent(typeof(MeshRenderer), typeof(MeshFilter))]
public class tk2dBaseSprite : MonoBehaviour
{
	public Color color { get; set; } = Color.white;
	public tk2dSpriteCollectionData Collection;
}

public class tk2dSprite : tk2dBaseSprite
{
	/// <summary>A new object whose sprite shows the texture through its material.</summary>
	public static GameObject CreateFromTexture(Texture texture, tk2dSpriteCollectionSize size, Rect region, Vector2 anchor)
	{
		var go = new GameObject("Sprite");
		tk2dSprite sprite = go.AddComponent<tk2dSprite>();
		sprite.Collection = tk2dSpriteCollectionData.CreateFromTexturePacker(size, "", texture);
		go.GetComponent<MeshRenderer>().material = sprite.Collection.material;
		go.GetComponent<MeshFilter>().mesh = new Mesh();
		return go;
	}
}

public class tk2dButton : MonoBehaviour
{
	public delegate void ButtonHandlerDelegate(tk2dButton source);
	public event ButtonHandlerDelegate ButtonPressedEvent;

	/// <summary>Unity's message for a click that is released over the object.</summary>
	void OnMouseUpAsButton()
	{
		if (ButtonPressedEvent != null)
			ButtonPressedEvent(this);
	}
}

public class tk2dTextMesh : MonoBehaviour { }
