/*
 * Holds the mutable state of the member scene, shared by the manager and all its controllers. The
 * same object carries the current and previous screen and each screen's RestoreData through
 * SetSceneArg, and is handed back to StartMember to restore the scene. The two factories build
 * models for scenes entered directly from elsewhere.
 */
namespace Assets.Scripts.Application.Menu.Member
{
    public class MemberSceneModel
    {
        public SceneState SceneState;
        public MemberCardListAllController.RestoreData CardListAllData;
        public MemberTraningController.RestoreData TraningData;
        public MemberUnitEditController.RestoreData EditData;
        public MemberAwakeningController.RestoreData AwakingData;
        public MemberLeavingController.RestoreData LeavingData;
        public Dorvatro.Card DetaiCard;
        /// <summary>
        /// Created up front because CommonCardDetailsManager receives this field by ref.
        /// </summary>
        public Assets.Scripts.Application.Menu.Common.CommonCardDetailsManager.RestoreData commonCardDetailsRestoreData = new Assets.Scripts.Application.Menu.Common.CommonCardDetailsManager.RestoreData();
        public SceneState OldSceneSceneState;
        //前の画面に戻るアイコンか？
        public bool bReturnBack = false;
        public long StoryId;
        public int AwakeningTutorialStep;

        /// <summary>
        /// 編成画面のみに遷移する為のモデルを作成
        /// </summary>
        /// <returns></returns>
        public static MemberSceneModel CreateMemberSceneModelEdit()
        {
            // Opens straight on unit edit. With bReturnBack set, the return icon ends the scene
            // instead of going to the top menu.
            return new MemberSceneModel()
            {
                SceneState = SceneState.UnitEdit,
                bReturnBack = true
            };
        }


        /// <summary>
        /// StoryからのPOSE詳細に遷移用
        /// </summary>
        /// <returns></returns>
        public static MemberSceneModel CreateMemberSceneModelCardStory(long CardId,long StoryId)
        {
            // Opens straight on the card detail. Closing the detail lands on the card list, the
            // return icon ends the scene, and StoryId is used once to open that story.
            var memBerSceneModel = new MemberSceneModel()
            {
                SceneState = SceneState.CardDetail,
                DetaiCard = Assets.Scripts.Application.Service.CardService.GetCardFromId(CardId),
                OldSceneSceneState = SceneState.CardList,
                bReturnBack = true,
                StoryId = StoryId,
            };

            return memBerSceneModel;
        }
    }
}
