/*
 * Per-track clock that counts seconds while its GameObject is enabled, restarts at 0 on enable and
 * is parked at float.MaxValue on disable. Skip sets it to an explicit offset, and subclasses can
 * override each step.
 */
using UnityEngine;

namespace Effect.TimeLineLike
{
    [DisallowMultipleComponent]
    public class TimeLineLikeTrack : MonoBehaviour {

        

        public float thisTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
    protected virtual void Update()
    {
        thisTime+=Time.deltaTime;
	}

    public virtual void Skip(float skipTime)
    {
        Debug.Log(gameObject.name);
        thisTime = skipTime;
        
    }


    protected virtual void OnEnable()
    {
        thisTime = 0;
    }
    protected virtual void OnDisable()
    {
        thisTime = float.MaxValue;
    }
    
}

}
