/*
 * Loads a tileset XML and a map XML from TextAssets in Start and parses them into plain objects.
 * The map element provides the size fields, and its objectgroup and layer descendants become
 * TMXObjectGroup and TMXLayer arrays. The tileset becomes TMXTileSet, which holds TMXTile entries
 * in an array and in a table keyed by tile id.
 */
using UnityEngine;
using System.Xml;
using System.Collections;
using System.Globalization;
 

/*------
* https://www.mapeditor.org/
* -----*/
public sealed class TMXHandle : MonoBehaviour
{
    [HideInInspector]
    public int width = 0;
    [HideInInspector]
    public int height = 0;
    [HideInInspector]
    public int tilewidth = 0;
    [HideInInspector]
    public int tileheight = 0;
    [HideInInspector]
    public TMXObjectGroup[] objectGroups;
    [HideInInspector]
    public TMXLayer[] layers;
    [HideInInspector]
    public TMXTileSet tileSet;
    public string tileSetPath;
    public TextAsset tileSetTextAsset;
    public string mapPath;
    public TextAsset mapTextAsset;
    /// <summary>
    /// The tileset is parsed before the map. For each file, an assigned TextAsset takes precedence
    /// over loading its Resources path.
    /// </summary>
    void Start()
    {
        TextAsset textAsset_tileset;
        if (tileSetTextAsset == null)
        {
            textAsset_tileset = Resources.Load(tileSetPath) as TextAsset;
        }
        else
        {
            textAsset_tileset = tileSetTextAsset;
        }

        XmlDocument xmlDoc_tileset = new XmlDocument();
        // With a null resolver, the parser does not fetch external DTDs or entities referenced by
        // the file.
        xmlDoc_tileset.XmlResolver = null;

        xmlDoc_tileset.LoadXml(textAsset_tileset.ToString());

        tileSet = new TMXTileSet(xmlDoc_tileset["tileset"]);

        TextAsset textAsset;
        if (mapTextAsset == null)
        {
            textAsset = Resources.Load(mapPath) as TextAsset;
        }
        else
        {
            textAsset = mapTextAsset;
        }

        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;

        xmlDoc.LoadXml(textAsset.ToString());

        XmlElement mapHandle = xmlDoc["map"];

        // int.Parse throws FormatException when an attribute is missing, because GetAttribute then
        // returns an empty string; all four map attributes are required.
        width = int.Parse(mapHandle.GetAttribute("width"));

        height = int.Parse(mapHandle.GetAttribute("height"));

        tilewidth = int.Parse(mapHandle.GetAttribute("tilewidth"));

        tileheight = int.Parse(mapHandle.GetAttribute("tileheight"));

        if (mapHandle["properties"] != null)
        {
            XmlElement properties = mapHandle["properties"];

            XmlNodeList childNodeList = properties.ChildNodes;

            foreach (XmlElement element in childNodeList)
            {
                element.ToString();
            }
        }

        // GetElementsByTagName searches all descendants, not just direct children, and returns
        // them in document order.
        XmlNodeList objectGroupsNode = mapHandle.GetElementsByTagName("objectgroup");

        objectGroups = new TMXObjectGroup[objectGroupsNode.Count];

        int index = 0;

        foreach (XmlElement element in objectGroupsNode)
        {
            objectGroups[index] = new TMXObjectGroup(element);

            index++;
        }

        XmlNodeList layersNode = mapHandle.GetElementsByTagName("layer");

        layers = new TMXLayer[layersNode.Count];

        index = 0;

        foreach (XmlElement element in layersNode)
        {
            layers[index] = new TMXLayer(element);

            index++;
        }
    }
    void Update()
    {
    }
}
public sealed class TMXLayer
{
    public TMXLayer(XmlElement xml)
    { 
    }
}
public sealed class TMXObject
{
    public int gid;
    public float x;
    public float y;
    /// <summary>
    /// float.Parse uses the invariant culture, so the file's dot decimal separator is read on any locale.
    /// </summary>
    public TMXObject(XmlElement xml)
    {
        gid = int.Parse(xml.GetAttribute("gid"));
        x = float.Parse(xml.GetAttribute("x"), CultureInfo.InvariantCulture);
        y = float.Parse(xml.GetAttribute("y"), CultureInfo.InvariantCulture);
    }
}
public sealed class TMXObjectGroup
{
    public int width;
    public int height;
    public string name;
    public TMXObject[] objectList;
    /// <summary>
    /// Each child node is cast to XmlElement and parsed as an object, so every child must be an
    /// element carrying gid, x and y.
    /// </summary>
    public TMXObjectGroup(XmlElement xml)
    {
        name = xml.GetAttribute("name");
        width = int.Parse(xml.GetAttribute("width"));
        height = int.Parse(xml.GetAttribute("height"));

        XmlNodeList ObjectList = xml.ChildNodes;

        objectList = new TMXObject[ObjectList.Count];

        int index = 0;

        foreach (XmlElement element in ObjectList)
        {
            TMXObject tmxObject = new TMXObject(element);

            objectList[index] = tmxObject;

            index++;
        }
    }
}
public class TMXTile
{
    public int id;
    public string name;
    public string value;
    /// <summary>
    /// Tiles without a properties element keep a null name and value. Otherwise only the first
    /// property element is read.
    /// </summary>
    public TMXTile(XmlElement xml)
    {
        id = int.Parse(xml.GetAttribute("id"));

        if (xml["properties"] != null)
        {
            name = (xml["properties"]["property"] as XmlElement).GetAttribute("name");

            value = (xml["properties"]["property"] as XmlElement).GetAttribute("value");

        }
    }
}
public class TMXTileSet
{
    public string name;
    public int tileoffsetX;
    public int tileoffsetY;
    public int tilewidth;
    public int tileheight;
    public int width;
    public int height;
    public TMXTile[] tileList;
    public Hashtable tileListPool = new Hashtable();
    public TMXTileSet(XmlElement xml)
    {
        name = xml.GetAttribute("name");

        tilewidth = int.Parse(xml.GetAttribute("tilewidth"));

        tileheight = int.Parse(xml.GetAttribute("tileheight"));

        // tileoffset is optional, and both offsets stay 0 when it is absent.
        if (xml["tileoffset"] != null)
        {
            tileoffsetX = int.Parse(xml["tileoffset"].GetAttribute("x"));

            tileoffsetY = int.Parse(xml["tileoffset"].GetAttribute("y"));
        }

        // The image element is required; its width and height are read from it.
        width = int.Parse(xml["image"].GetAttribute("width"));

        height = int.Parse(xml["image"].GetAttribute("height"));

        XmlNodeList tileList = xml.GetElementsByTagName("tile");

        this.tileList = new TMXTile[tileList.Count];

        int index = 0;

        foreach (XmlElement element in tileList)
        {
            TMXTile tmxTile = new TMXTile(element);

            this.tileList[index] = tmxTile;

            // Hashtable.Add throws on a repeated tile id, so ids must be unique within the
            // tileset.
            tileListPool.Add(tmxTile.id, tmxTile);

            index++;
        }
    }
}
