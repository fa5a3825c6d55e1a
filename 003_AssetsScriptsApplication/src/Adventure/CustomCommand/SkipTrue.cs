/*
 * Script command that shows the manager's skip button if one is assigned. It never blocks the
 * page.
 */
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class SkipTrue : AdvCommand
    {
        private CustomCommandManager manager;

        public SkipTrue(StringGridRow row, CustomCommandManager manager) : base(row)
        {
            this.manager = manager;
        }

        public override void DoCommand(AdvEngine engine)
        {
            // Unity's object truth test skips a missing or destroyed button.
            if (manager.SkipButton)
            {
                manager.SkipButton.SetActive(true);
            }
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
