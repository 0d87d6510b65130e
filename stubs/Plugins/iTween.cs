// Stand-in for iTween: Hash and MoveTo. MoveTo adds an iTween component to the object that moves
// it, evenly over the given time, from where it is to the given position.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    private Vector3 mFrom;
    private Vector3 mTo;
    private float mTime;
    private float mElapsed;
    private bool mLocal;
    private bool mStopped;

    /// <summary>Makes a table from pairs of key and value: Hash("time", 1f, "islocal", true).</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>
    /// Moves target to args["position"] (a Vector3) over args["time"] seconds. With args["islocal"]
    /// true the position is the local position, otherwise the world position. A move that is still
    /// running on the object stops. args["target"] names the same object.
    /// </summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        iTween[] running = target.GetComponents<iTween>();
        for (int i = 0; i < running.Length; i++)
        {
            running[i].Stop();
        }

        bool local = System.Convert.ToBoolean(args["islocal"]);
        iTween move = target.AddComponent<iTween>();
        move.mLocal = local;
        move.mFrom = local ? target.transform.localPosition : target.transform.position;
        move.mTo = (Vector3)args["position"];
        move.mTime = System.Convert.ToSingle(args["time"]);
        move.mElapsed = 0f;
    }

    void Update()
    {
        if (mStopped)
        {
            return;
        }
        mElapsed += Time.deltaTime;
        if (mElapsed >= mTime)
        {
            Finish();
            return;
        }
        float t = mElapsed / mTime;
        Place(new Vector3(mFrom.x + (mTo.x - mFrom.x) * t, mFrom.y + (mTo.y - mFrom.y) * t,
            mFrom.z + (mTo.z - mFrom.z) * t));
    }

    private void Place(Vector3 p)
    {
        if (mLocal)
        {
            transform.localPosition = p;
        }
        else
        {
            transform.position = p;
        }
    }

    private void Finish()
    {
        Place(mTo);
        Stop();
    }

    private void Stop()
    {
        if (mStopped)
        {
            return;
        }
        mStopped = true;
        enabled = false;
        Destroy(this);
    }
}
