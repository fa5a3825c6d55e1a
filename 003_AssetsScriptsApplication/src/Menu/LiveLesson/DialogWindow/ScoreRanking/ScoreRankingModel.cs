/*
 * Holds one stage's score ranking state: which list mode is selected and the ranking fetched for
 * it. ScoreRankingController creates a model on each activation, calls
 * RequestGetRankingAsObservable on each mode change and writes the first result back into
 * PuzzleRanking, which drives the list rebuild. After the first fetch, later mode switches are
 * served from the held ranking.
 */
using System;
using Assets.Scripts.Application.Service;
using UniRx;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.ScoreRanking
{
    public class ScoreRankingModel
    {
        public enum Mode
        {
            Leader,
            Friend
        }

        public Quanonia.Stage Stage { get; private set; }

        public string StageDescription
        {
            get
            {
                return MasterUtil.GetStageDescription(Stage.id);
            }
        }

        private ReactiveProperty<Mode> _reactiveCurrentMode;

        private ReactiveProperty<Mode> ReactiveCurrentMode
        {
            get
            {
                // Created lazily, starting in Leader mode, so a new model shows the leader list
                // first.
                return _reactiveCurrentMode ?? (_reactiveCurrentMode = new ReactiveProperty<Mode>(Mode.Leader));
            }
        }

        public ScoreRankingModel.Mode CurrentMode
        {
            get
            {
                return ReactiveCurrentMode.Value;
            }
            set
            {
                ReactiveCurrentMode.Value = value;
            }
        }

        public IObservable<Mode> OnChangeCurrentModeAsObservable()
        {
            return ReactiveCurrentMode.AsObservable();
        }

        private ReactiveProperty<Proto.PuzzleRanking> _reactivePuzzleRanking;

        private ReactiveProperty<Proto.PuzzleRanking> ReactivePuzzleRanking
        {
            get
            {
                return _reactivePuzzleRanking ?? (_reactivePuzzleRanking = new ReactiveProperty<Proto.PuzzleRanking>());
            }
        }

        public Proto.PuzzleRanking PuzzleRanking
        {
            get
            {
                return ReactivePuzzleRanking.Value;
            }

            set
            {
                // The notify is forced so that assigning the same held object again still fires
                // subscribers; a mode switch re-sends the cached ranking, and the list must
                // rebuild for the new mode.
                ReactivePuzzleRanking.SetValueAndForceNotify(value);
            }
        }

        public IObservable<Proto.PuzzleRanking> OnChangePuzzleRankingAsObservable()
        {
            return ReactivePuzzleRanking.AsObservable();
        }

        public static ScoreRankingModel Create(Quanonia.Stage stage)
        {
            var model = new ScoreRankingModel
            {
                Stage = stage,
            };
            return model;
        }

        public IObservable<Proto.PuzzleRanking> RequestGetRankingAsObservable()
        {
            // The body runs again for each subscription: when a ranking is already held it is
            // emitted and completed at once, otherwise the service result for this stage is
            // forwarded straight to the observer.
            return Observable.Create<Proto.PuzzleRanking>(observer =>
            {
                if (PuzzleRanking != null)
                {
                    observer.OnNext(PuzzleRanking);
                    observer.OnCompleted();
                }
                else
                {
                    PuzzleService.RequestGetRankingAsObservable(Stage.id).Subscribe(observer);
                }
                return Disposable.Empty;
            });
        }

        protected ScoreRankingModel()
        {
        }
    }
}
