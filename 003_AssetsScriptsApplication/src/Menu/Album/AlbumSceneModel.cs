/*
 * Holds mutable public fields: a state number, displayed IDs, two flags, and scroll positions for
 * several lists, stored either as a Vector2 or a single float.
 */
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Album
{
    public class AlbumSceneModel
    {
        public bool isEnable = false;
        public int state = 0;
        /// <summary>
        /// Nothing here copies state into previousState when state changes, so callers must do that
        /// themselves.
        /// </summary>
        public int previousState = 0;
        public long dispChapterID = 0;
        /// <summary>
        /// Vector2.zero is (0, 0), so a new instance starts every list at that position.
        /// </summary>
        public UnityEngine.Vector2 scrollPositionChapterList = Vector2.zero;
        public float scrollRectYStageList = 0;
        public long dispMemberID = 0;
        public long dispMemberCardID = 0;
        public UnityEngine.Vector2 scrollPositionMemberList = Vector2.zero;
        public UnityEngine.Vector2 scrollPositionMemberStoryList = Vector2.zero;
        public UnityEngine.Vector2 scrollPositionCardList = Vector2.zero;
        /// <summary>
        /// Unlike its sibling card list fields, this one holds a single float rather than a
        /// Vector2.
        /// </summary>
        public float scrollPositionCardStoryList = 0;
        public UnityEngine.Vector2 scrollPositionPhotoList = Vector2.zero;
        public UnityEngine.Vector2 scrollPositionVoiceList = Vector2.zero;
        public UnityEngine.Vector2 scrollPositionDearRankingList = Vector2.zero;
        public long dispStoryGroupID = 0;
        public UnityEngine.Vector2 scrollPositionGroupList = Vector2.zero;
        public float scrollRectYGroupStoryList = 0;
        public long dispFeatureID = 0;
        public UnityEngine.Vector2 scrollPositionEventList = Vector2.zero;
        public float scrollRectYEventStoryList = 0;
        public long disquanoNiaStoryID = 0;
        public bool isFromEventSecne = false;
    }
}
