/*
 * Holds a scene's road prefabs and background art, and extends a BgCtrl's world piece by piece.
 * Each road method spawns a segment from the RoadPool pool, places it where the last entry in
 * bgctrl.road ends and appends it, so the list must already hold one segment, and successive calls
 * chain end to end. CreatBgs extends each of three background layers by one sprite, 20 units past
 * that layer's last one.
 */
using UnityEngine;
using PathologicalGames;

public class SceneData : MonoBehaviour
{
    public string roadName="road3";
    public GameObject groundEffect;
    public bool moveBg=true;
    public Sprite[] bgSprites;
    public GameObject[] normalRoads;
    public GameObject[] specialRoads;
    public Sprite[] topView;
    public Texture bgTexture;
    public Ferr2DT_TerrainMaterial roadSkin;
    public Sprite image;
    public Sprite paiimage;
    void Start()
    {
     
    }
    public void LoadRoad()
    {
        for (int i = 0; i < normalRoads.Length; i++)
        {
        }
    }
    public GameObject CreatFlatRoad(BgCtrl bgctrl,float length)
    {
        // Flat roads always come from normalRoads[0].
        GameObject road = PoolManager.Pools["RoadPool"].Spawn(normalRoads[0].transform).gameObject;
        // The new segment shares the parent of the current last segment.
        road.transform.parent = bgctrl.road[bgctrl.road.Count - 1].transform.parent;
        Ferr2D_Path path = bgctrl.road[bgctrl.road.Count - 1].GetComponent<Ferr2D_Path>();
        Vector3 lastVertex = new Vector3(path.pathVerts[path.pathVerts.Count - 1].x, path.pathVerts[path.pathVerts.Count - 1].y, 0);
        // The last path vertex is local to its segment, so adding the segment's position gives its
        // world end; e.g. a segment at (10, 0) whose last vertex is (5, 1) ends at (15, 1), where
        // the new segment starts.
        Vector3 oldPosition = path.transform.position + lastVertex;
        road.transform.position = oldPosition;
        // The new road's own path ends length further on.
        road.GetComponent<Ferr2D_Path>().pathVerts[1] = new Vector2(length, 0);
        // roadSkin replaces whatever terrain material the spawned segment carries.
        road.GetComponent<Ferr2DT_PathTerrain>().TerrainMaterial = roadSkin;
        // Appending makes this segment the one the next call builds from.
        bgctrl.road.Add(road);
        return road;
    }
    public void CreatNormalRoad(BgCtrl bgctrl)
    {
        CreatRoad(bgctrl, normalRoads);
    }
    /// <summary>
    /// Lays a random one of specialRoads after the last segment, as CreatNormalRoad does.
    /// </summary>
    public void CreatSpecialRoad(BgCtrl bgctrl)
    {
        CreatRoad(bgctrl, specialRoads);
    }
    void CreatRoad(BgCtrl bgctrl, GameObject[] roads)
    {
        // Integer Random.Range excludes roads.Length, so any prefab in roads can be picked, and an
        // empty array makes roads[index] throw.
        int index = Random.Range(0, roads.Length);
        GameObject road = PoolManager.Pools["RoadPool"].Spawn(roads[index].transform).gameObject;
        road.transform.parent = bgctrl.road[bgctrl.road.Count - 1].transform.parent;
        Ferr2D_Path path = bgctrl.road[bgctrl.road.Count - 1].GetComponent<Ferr2D_Path>();
        Vector3 lastVertex = new Vector3(path.pathVerts[path.pathVerts.Count-1].x, path.pathVerts[path.pathVerts.Count - 1].y, 0);
        Vector3 oldPosition = path.transform.position + lastVertex;
        road.transform.position = oldPosition;
        road.GetComponent<Ferr2DT_PathTerrain>().TerrainMaterial = roadSkin;
        bgctrl.road.Add(road);
    }
    /// <summary>
    /// All three layers repeat the same steps: clone the layer's first sprite object, give it
    /// bgSprites[0], [1] or [2] in turn, parent it to bgctrl, and place it 20 units right of the
    /// layer's last tile. For example, a last bg1 at x = 40 puts the new one at x = 60, and
    /// bgSprites needs at least three entries.
    /// </summary>
    public void CreatBgs(BgCtrl bgctrl)
    {
        GameObject bg = (GameObject)Instantiate(bgctrl.bg1s[0].gameObject);
        // Copying the name drops the "(Clone)" suffix that Instantiate adds.
        bg.name = bgctrl.bg1s[0].gameObject.name;
        bg.GetComponent<SpriteRenderer>().sprite = bgSprites[0];
        bg.transform.parent = bgctrl.transform;
        // y and z come from the last tile, and only x advances.
        Vector3 position = bgctrl.bg1s[bgctrl.bg1s.Count - 1].transform.position;
        position.x += 20f;
        bg.transform.position = position;
        // The new tile becomes the layer's last entry, which the next call offsets from.
        bgctrl.bg1s.Add(bg.GetComponent<SpriteRenderer>());
        bg = (GameObject)Instantiate(bgctrl.bg2s[0].gameObject);
        bg.name = bgctrl.bg2s[0].gameObject.name;
        bg.GetComponent<SpriteRenderer>().sprite = bgSprites[1];
        bg.transform.parent = bgctrl.transform;
        position = bgctrl.bg2s[bgctrl.bg2s.Count - 1].transform.position;
        position.x += 20f;
        bg.transform.position = position;
        bgctrl.bg2s.Add(bg.GetComponent<SpriteRenderer>());
        bg = (GameObject)Instantiate(bgctrl.bg3s[0].gameObject);
        bg.name = bgctrl.bg3s[0].gameObject.name;
        bg.GetComponent<SpriteRenderer>().sprite = bgSprites[2];
        bg.transform.parent = bgctrl.transform;
        position = bgctrl.bg3s[bgctrl.bg3s.Count - 1].transform.position;
        position.x += 20f;
        bg.transform.position = position;
        bgctrl.bg3s.Add(bg.GetComponent<SpriteRenderer>());
    }
   
}
