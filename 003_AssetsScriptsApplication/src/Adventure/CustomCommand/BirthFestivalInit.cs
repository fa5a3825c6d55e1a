using Assets.Scripts.Application.Adventure.ResourceFile;
using Assets.Scripts.Application.Adventure.UI;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// バースデー演出の初期化コマンド
    /// </summary>
    public class BirthFestivalInit : FindComponentCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BirthFestivalInit" /> class.
        /// </summary>
        /// <param name="row">The row.</param>
        /// <param name="container">The container.</param>
        public BirthFestivalInit(StringGridRow row, ICustomSceneObjectContainer container)
            : base(row, container)
        {
            // An empty Arg1 is still passed on to the lookup. If nothing is found, no callback is
            // registered.
            TargetName = this.ParseCellOptional(AdvColumnName.Arg1, string.Empty);
            MemberId = this.ParseCellOptional(AdvColumnName.Arg3, 0L);
            SequenceId = this.ParseCellOptional(AdvColumnName.Arg4, 0);
            // Wait keeps the scenario blocked until the controller calls back. IsComplete also
            // turns true when no controller is found.
            IsComplete = false;
        }

        /// <summary>
        /// Gets or sets the name of the target.
        /// </summary>
        /// <value>
        /// The name of the target.
        /// </value>
        private string TargetName { get; set; }

        /// <summary>
        /// Gets or sets the member identifier.
        /// </summary>
        /// <value>
        /// The member identifier.
        /// </value>
        private long MemberId { get; set; }

        /// <summary>
        /// Gets or sets the sequence identifier.
        /// </summary>
        /// <value>
        /// The sequence identifier.
        /// </value>
        private int SequenceId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is complete.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is complete; otherwise, <c>false</c>.
        /// </value>
        private bool IsComplete { get; set; }

        /// <summary>
        /// Executes the specified command.
        /// </summary>
        /// <param name="engine">The engine.</param>
        public override void DoCommand(AdvEngine engine)
        {
            var controller = this.FindComponent<IBirthdayController>(engine, TargetName);
            if (controller == null)
            {
                // When no controller is found, there is nothing to wait for.
                IsComplete = true;
                return;
            }

            controller.Initialize(MemberId, SequenceId, () => { IsComplete = true; });
        }

        /// <summary>
        /// Waits the specified engine.
        /// </summary>
        /// <param name="engine">The engine.</param>
        /// <returns></returns>
        public override bool Wait(AdvEngine engine)
        {
            // The thread is held while this returns true. Completion depends on the callback
            // passed to Initialize, when a controller was found.
            return !IsComplete;
        }
    }
}
