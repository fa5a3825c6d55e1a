/*
 * Sets the canvas sorting order of a graphic layer chosen by name. If no layer has that name, the
 * layer of a graphic object with that name is used instead.
 */
using System;
using UnityEngine;
using Utage;

namespace Assets.Scripts.Application.Adventure.CustomCommand
{
    public class OrderInLayer : AdvCommand
    {
        private readonly string targetName;

        private readonly int orderInLayer;

        public OrderInLayer(StringGridRow row)
            : base(row)
        {
            targetName = ParseCellOptional(AdvColumnName.Arg1, string.Empty);
            // Arg2 defaults to 0.
            orderInLayer = ParseCellOptional(AdvColumnName.Arg2, 0);
        }

        public override void DoCommand(AdvEngine engine)
        {
            // An empty Arg1 names no target, so nothing changes.
            if (String.IsNullOrEmpty(targetName)) { return; }
            var layer = engine.GraphicManager.FindLayer(targetName);
            // When the name matches an object rather than a layer, the whole layer holding that
            // object is reordered, so every other graphic on that layer moves with it.
            if (layer == null)
            {
                var obj = engine.GraphicManager.FindObject(targetName);
                if (obj != null) { layer = obj.Layer; }
            }

            if (layer == null || layer.Canvas == null) { return; }
            layer.Canvas.sortingOrder = orderInLayer;
        }

        public override bool Wait(AdvEngine engine)
        {
            return false;
        }
    }
}
