/*
 * Adapts an EncoreModel to the shared briefing model. Create captures the user's encore puzzle,
 * the master encore stage, the master encore and a boost item model for the encore's feature. The
 * overridden properties map these onto the base fields: StageId comes from the encore stage, Name
 * and StageDescription both use the encore name, ChapterName is always empty, and Information is
 * the mission limit text.
 */
using UnityEngine;
using UniRx;
using Proto;
using Quanonia;
using Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage.Event;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.LiveLesson.Util;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop.Encore
{
    public class EncoreStageBriefingTopModel : StageBriefingTopModelBase
    {
        #region Property

        public override long StageId
        {
            get { return this.EncoreStage.id; }
        }

        public override string Name
        {
            get { return this.Encore.name; }
        }

        public override string Information
        {
            get { return MasterUtil.GetMissionLimitStringFromEncoreStage(this.EncoreStage); }
        }

        /// <summary>
        /// Encore briefings always show an empty chapter name.
        /// </summary>
        public override string ChapterName
        {
            get { return string.Empty; }
        }

        public override string StageDescription
        {
            get { return this.Encore.name; }
        }

        public Dorvatro.EncorePuzzle EncorePuzzle { get; private set; }

        public Quanonia.EncoreStage EncoreStage { get; private set; }

        public Quanonia.Encore Encore { get; private set; }

        public EventBoostItemModel BoostItemModel { get; private set; }

        #endregion Property

        #region Constructor

        public EncoreStageBriefingTopModel()
        {
        }

        #endregion Constructor


        #region Method

        /// <summary>
        /// Returns null when encoreModel is null. The boost item model is keyed by the id of
        /// MasterFeature.
        /// </summary>
        public static EncoreStageBriefingTopModel Create(EncoreModel encoreModel)
        {
            if (encoreModel == null)
            {
                return null;
            }

            EncoreStageBriefingTopModel model =
                new EncoreStageBriefingTopModel
                {
                    EncorePuzzle = encoreModel.UserEncorePuzzle,
                    EncoreStage = encoreModel.MasterEncoreStage,
                    Encore = encoreModel.MasterEncore,
                    BoostItemModel = EventBoostItemModel.Create(encoreModel.MasterFeature.id),
                };

            return model;
        }

        #endregion Method
    }
}
