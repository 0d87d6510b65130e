// Stand-in for NGUI: panels, tables and the NGUITools helpers (UIPanel, UITable, NGUITools).
using UnityEngine;

/// <summary>
/// A panel that clips its content to a rectangle. The clip region is kept as (centre x, centre y,
/// width, height); clipOffset shifts it, as a scroll view does when it scrolls.
/// </summary>
public class UIPanel : MonoBehaviour
{
    private Vector2 mClipOffset = new Vector2(0f, 0f);
    private Vector4 mClipRegion = new Vector4(0f, 0f, 0f, 0f);

    /// <summary>How far the clip region has been scrolled from where it was set.</summary>
    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set { mClipOffset = value; }
    }

    /// <summary>The clip region as it now is: (centre x, centre y, width, height), offset included.</summary>
    public Vector4 clipRange
    {
        get
        {
            return new Vector4(mClipRegion.x + mClipOffset.x, mClipRegion.y + mClipOffset.y,
                mClipRegion.z, mClipRegion.w);
        }
    }

    /// <summary>
    /// Sets the clip rectangle from its bottom-left corner (x, y) and its size, as NGUI's SetRect
    /// does. The offset is kept.
    /// </summary>
    public void SetRect(float x, float y, float width, float height)
    {
        mClipRegion = new Vector4(x + width * 0.5f, y + height * 0.5f, width, height);
    }
}

/// <summary>
/// Lays out its active children in a column, top to bottom in child order, each one below the
/// previous by the height of its UIWidget (children without a widget take no room). Setting
/// repositionNow lays them out at the end of the frame (LateUpdate), after which it is false.
/// </summary>
public class UITable : MonoBehaviour
{
    public bool repositionNow = false;

    void Start()
    {
        Reposition();
    }

    void LateUpdate()
    {
        if (repositionNow)
        {
            repositionNow = false;
            Reposition();
        }
    }

    private void Reposition()
    {
        Transform t = transform;
        float y = 0f;
        for (int i = 0; i < t.childCount; i++)
        {
            Transform child = t.GetChild(i);
            if (!child.gameObject.activeSelf)
            {
                continue;
            }
            Vector3 p = child.localPosition;
            child.localPosition = new Vector3(p.x, y, p.z);
            UIWidget w = child.GetComponent<UIWidget>();
            if (w != null)
            {
                y -= w.height;
            }
        }
    }
}

/// <summary>Helpers the game calls on objects.</summary>
public static class NGUITools
{
    /// <summary>
    /// Activates or deactivates an object (nothing happens for null). When activating an object
    /// all of whose children are inactive, the children are activated too, the same way, down the
    /// tree: NGUI does this for scenes saved under the older scheme where activating a parent
    /// activated its children. If any child is active, the children are left as they are.
    /// </summary>
    public static void SetActive(GameObject go, bool state)
    {
        if (go == null)
        {
            return;
        }
        if (state)
        {
            Activate(go.transform);
        }
        else
        {
            go.SetActive(false);
        }
    }

    private static void Activate(Transform t)
    {
        t.gameObject.SetActive(true);
        int count = t.childCount;
        for (int i = 0; i < count; i++)
        {
            if (t.GetChild(i).gameObject.activeSelf)
            {
                return;
            }
        }
        for (int i = 0; i < count; i++)
        {
            Activate(t.GetChild(i));
        }
    }

    /// <summary>
    /// Makes a copy of prefab as a child of parent, at the parent's origin with no rotation and a
    /// scale of one, on the parent's layer.
    /// </summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        GameObject go = (GameObject)Object.Instantiate(prefab);
        if (go != null && parent != null)
        {
            Transform t = go.transform;
            t.parent = parent.transform;
            t.localPosition = Vector3.zero;
            t.localRotation = Quaternion.identity;
            t.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    /// <summary>A random whole number from min to max, both included.</summary>
    public static int RandomRange(int min, int max)
    {
        if (min == max)
        {
            return min;
        }
        return Random.Range(min, max + 1);
    }
}
