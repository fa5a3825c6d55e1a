/*
 * Schedules a set of TimeLineLikeTrack objects by activating each one's GameObject once the local
 * clock reaches its startTime. Awake sorts the entries by start time. On enable, ResetStatus
 * refills the pending list from every entry, zeroes each track's clock and hides tracks that start
 * later than 0. Update advances the clock and activates due entries. Skip jumps the clock and
 * hands every track its own offset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Effect.TimeLineLike
{
    public class TimeLineLike : MonoBehaviour
    {
            [Serializable]
            public class TimeLineLikeObject
            {
                /// <summary>
                /// Track whose GameObject is activated when the timeline reaches startTime.
                /// </summary>
                public TimeLineLikeTrack targetTrack;
                public float startTime;
            }

            public List<TimeLineLikeObject> timeLineLikeObjects;
            /// <summary>
            /// Entries not yet activated, refilled by ResetStatus.
            /// </summary>
            public List<TimeLineLikeObject> timeLineLikePlayableObjects;
            /// <summary>
            /// Scratch list that collects entries activated this pass, since the pending list
            /// cannot be changed during its own foreach.
            /// </summary>
            public List<TimeLineLikeObject> timeLineLikeRemoveObjects;


            public float thisTime;

            /// <summary>
            /// Cleared by Results to halt the clock and set again by ResetStatus.
            /// </summary>
            bool updateFlg = true;

            void Awake()
            {
                timeLineLikeObjects.Sort(CompareTimeLineLikeObject);
            }
            /// <summary>
            /// Orders entries by ascending startTime; equal times compare as 0.
            /// </summary>
            private static int CompareTimeLineLikeObject(TimeLineLikeObject a, TimeLineLikeObject b)
            {
                if (a.startTime > b.startTime)
                {
                    return 1;
                }
                else if (a.startTime < b.startTime)
                {
                    return -1;
                }
                else
                {
                    return 0;
                }
            }
            void Update()
            {
                if (!updateFlg)
                {
                    return;
                }

                thisTime += Time.deltaTime;

                GameObjectAvtive();
            }

            void GameObjectAvtive()
            {
                timeLineLikeRemoveObjects.Clear();
                // Entries whose start time has already passed are activated on the first Update
                // that sees them.
                foreach (var playableObj in timeLineLikePlayableObjects)
                {
                    if (thisTime >= playableObj.startTime)
                    {
                        playableObj.targetTrack.gameObject.SetActive(true);
                        timeLineLikeRemoveObjects.Add(playableObj);
                    }
                    
                }

                foreach (var obj in timeLineLikeRemoveObjects)
                {
                    timeLineLikePlayableObjects.Remove(obj);
                }
            }
            //timeLike中の途中の再生に使用
            public void Skip(float skipTime)
            {
                // Activating due entries first makes tracks that should already be playing visible
                // before they receive their offsets.
                thisTime = skipTime;
                
                GameObjectAvtive();
                //playerに対してskip関数を送る
                foreach (var obj in timeLineLikeObjects)
                {

                    Debug.Log(obj.targetTrack.gameObject.name +"   :   "+(thisTime-obj.startTime));
                    // Each track gets time relative to its own start: with skipTime 3, a track
                    // starting at 1 gets 2, and one starting at 5 gets -2.
                    obj.targetTrack.Skip(thisTime - obj.startTime);
                }
            }

            void OnEnable()
            {
                ResetStatus();
            }

            void OnDisable()
            {
            }

            public void ResetStatus()
            {
                thisTime = 0f;
                timeLineLikePlayableObjects.Clear();
                foreach (var track in timeLineLikeObjects)
                {
                    timeLineLikePlayableObjects.Add(track);
                }
                foreach (var playableObj in timeLineLikePlayableObjects)
                {
                    // Tracks deactivated on the next line then receive their own OnDisable value.
                    playableObj.targetTrack.thisTime = thisTime;
                    // Tracks starting at 0 stay in their current active state and are switched on
                    // by the first activation pass.
                    if (playableObj.startTime > 0)
                    {
                        playableObj.targetTrack.gameObject.SetActive(false);
                    }
                }
                updateFlg = true;
            }

            void Results()
            {
                updateFlg = false;
            }


    }
}
