/*
 * Passes up to three non-empty scenario arguments as a text list to the TextGroupController under
 * an injected GameObject, then shows or hides that object. The texts and the visibility flag are
 * fixed when the row is parsed, and the command never holds the scenario.
 */
using System.Linq;
using Assets.Scripts.Application.Adventure.UI;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    /// <summary>
    /// メインシナリオパート中のアニメーション
    /// </summary>
    public class MainScenarioAnim : AdvCommand
    {
        public MainScenarioAnim(StringGridRow row, GameObject mainScenarioAnim)
            : base(row)
        {
            // Only non-empty cells among Arg1 to Arg3 are kept, so the array has zero to three
            // entries; e.g. Arg1 "A", empty Arg2, Arg3 "C" gives {"A", "C"}, moving "C" into the
            // second slot.
            Texts = (from column in new[] { AdvColumnName.Arg1, AdvColumnName.Arg2, AdvColumnName.Arg3 }
                     where !IsEmptyCell(column)
                     select ParseCellOptional<string>(column, string.Empty)).ToArray();
            // Arg4 falls back to true, so a row without it shows the object.
            IsActive = ParseCellOptional(AdvColumnName.Arg4, true);
            Target = mainScenarioAnim;
        }

        private string[] Texts { get; set; }

        private bool IsActive { get; set; }

        private GameObject Target { get; set; }

        public override void DoCommand(AdvEngine engine)
        {
            if (Target == null) { return; }

            // Passing true also searches inactive children, which is needed because the target may
            // still be hidden when this runs.
            var controller = Target.GetComponentInChildren<TextGroupController>(true);
            // If no controller is found, the visibility change below is skipped as well.
            if (controller == null) { return; }

            controller.SetText(Texts);
            Target.SetActive(IsActive);
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
