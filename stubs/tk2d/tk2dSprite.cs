// Stand-in for 2D Toolkit's sprites: tk2dSprite, tk2dClippedSprite, tk2dTiledSprite and their sprite collection.
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>Art is not shipped: a collection only knows the names it was asked for.</summary>
public class tk2dSpriteCollectionData
{
    internal readonly List<string> names = new List<string>();

    public int GetSpriteIdByName(string name)
    {
        // An unknown name is appended and given the next id, so every name resolves; the real
        // collection only looks up sprites it already holds.
        if (!names.Contains(name)) names.Add(name);
        return names.IndexOf(name);
    }
}

public class tk2dBaseSprite : MonoBehaviour
{
    public Color color = Color.white;
    public int SortingOrder;
    public tk2dSpriteCollectionData Collection = new tk2dSpriteCollectionData();
    int spriteId = -1;

    public void SetSprite(int newSpriteId) { spriteId = newSpriteId; }

    internal override string State()
    {
        string sprite = spriteId >= 0 && spriteId < Collection.names.Count ? " sprite " + Collection.names[spriteId] : "";
        return base.State() + " alpha " + color.a.ToString("F2", CultureInfo.InvariantCulture) + " order " + SortingOrder + sprite;
    }
}

public class tk2dSprite : tk2dBaseSprite { }

public class tk2dClippedSprite : tk2dBaseSprite
{
    public Rect ClipRect = new Rect(0f, 0f, 1f, 1f);

    internal override string State() { return base.State() + " clip " + ClipRect.width.ToString("F2", CultureInfo.InvariantCulture); }
}

public class tk2dTiledSprite : tk2dBaseSprite
{
    public Vector2 dimensions;

    internal override string State() { return base.State() + " dimensions " + dimensions; }
}
