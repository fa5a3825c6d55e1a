/*
 * Builds the skeleton data from a list of JSON assets, one asset per motion. Initialize makes a
 * fresh SkeletonData, and Read merges each asset's bones, slots and skin attachments into it by
 * name. Read also adds one animation per asset, named after the asset and lasting until its latest
 * key time. Only after that does the base class initialize on this data.
 */
using System.Collections.Generic;
using System.Linq;
using JsonFx;
using Spine;
using Spine.Unity;
using UnityEngine;

namespace Assets.Scripts.Application.ChibiCharacter
{
    /// <summary>
    /// A skeleton animation made from skeleton JSON assets, one a motion: the bones, slots and skin
    /// attachments they hold make the skeleton, and each asset plays as an animation named after it,
    /// as long as its longest timeline.
    /// </summary>
    public class SkeletonAnimationEx : SkeletonAnimation
    {
        public TextAsset[] animationJsons;

        public override void Initialize(bool overwrite)
        {
            // An already valid skeleton is kept unless overwrite is set. Otherwise the data is
            // rebuilt from nothing, so a second call adds no duplicate animations.
            if (valid && !overwrite)
            {
                return;
            }
            skeletonData = new SkeletonData();
            // A null asset array counts as empty, and null entries are skipped. A JSON text whose
            // top level is not an object gives a null root, which Read ignores.
            foreach (var json in animationJsons ?? new TextAsset[0])
            {
                if (json != null)
                {
                    Read(json.name, JsonReader.Deserialize<object>(json.text) as Dictionary<string, object>);
                }
            }
            base.Initialize(overwrite);
        }

        private void Read(string animationName, Dictionary<string, object> root)
        {
            if (root == null)
            {
                return;
            }
            foreach (var bone in Items(root, "bones"))
            {
                var name = Text(bone, "name");
                // Bone names are merged across assets: if two motions both list "root", only the
                // first one adds it.
                if (name != null && !skeletonData.BoneNames.Contains(name))
                {
                    skeletonData.BoneNames.Add(name);
                }
            }
            foreach (var slotData in Items(root, "slots"))
            {
                var name = Text(slotData, "name");
                // A slot is created once, with its setup attachment, by the first asset that names
                // it. Later slot entries with that name are ignored.
                if (name != null && skeletonData.FindSlotIndex(name) < 0)
                {
                    var setup = Text(slotData, "attachment");
                    skeletonData.Slots.Add(new Slot(name, setup == null ? null : new Attachment(setup)));
                }
            }
            foreach (var slotAttachments in SkinSlots(root))
            {
                var index = skeletonData.FindSlotIndex(slotAttachments.Key);
                if (index < 0)
                {
                    continue;
                }
                var slot = skeletonData.Slots[index];
                foreach (var attachmentName in slotAttachments.Value.Keys)
                {
                    // When the attachment's name matches the slot's setup attachment, that same
                    // object is stored. Otherwise each asset that lists the name stores a new
                    // Attachment over the earlier one.
                    slot.Attachments[attachmentName] = slot.SetupAttachment != null && slot.SetupAttachment.Name == attachmentName ? slot.SetupAttachment : new Attachment(attachmentName);
                }
            }
            object animations;
            root.TryGetValue("animations", out animations);
            // Every asset with an object root adds an animation. An asset with no "animations" key
            // gets length 0, because MaxTime(null) returns 0.
            skeletonData.Animations.Add(new Spine.Animation(animationName, MaxTime(animations)));
        }

        /// <summary>
        /// The attachments of each slot over all skins, whether the skins are keyed by name or
        /// listed with their attachments.
        /// </summary>
        private static IEnumerable<KeyValuePair<string, Dictionary<string, object>>> SkinSlots(Dictionary<string, object> root)
        {
            object skins;
            root.TryGetValue("skins", out skins);
            // Skins given as an object keyed by skin name use its values directly. Otherwise skins
            // are read as an array of items that each hold an "attachments" object, and items
            // without one are skipped.
            var skinList = skins is Dictionary<string, object> byName
                ? byName.Values.OfType<Dictionary<string, object>>()
                : Items(root, "skins").Select(skin => skin.TryGetValue("attachments", out var attachments) ? attachments as Dictionary<string, object> : null).Where(skin => skin != null);
            return skinList.SelectMany(skin => skin)
                .Where(pair => pair.Value is Dictionary<string, object>)
                .Select(pair => new KeyValuePair<string, Dictionary<string, object>>(pair.Key, (Dictionary<string, object>)pair.Value));
        }

        private static IEnumerable<Dictionary<string, object>> Items(Dictionary<string, object> root, string key)
        {
            object list;
            return root.TryGetValue(key, out list) && list is object[] array ? array.OfType<Dictionary<string, object>>() : Enumerable.Empty<Dictionary<string, object>>();
        }

        private static string Text(Dictionary<string, object> item, string key)
        {
            object value;
            return item.TryGetValue(key, out value) ? value as string : null;
        }

        /// <summary>The latest key time anywhere under the value.</summary>
        private static float MaxTime(object value)
        {
            var max = 0f;
            if (value is Dictionary<string, object> dictionary)
            {
                foreach (var pair in dictionary)
                {
                    // A "time" key is converted to a number, and any other value is searched
                    // deeper. For example, {"bones":{"a":[{"time":0.5},{"time":1.2}]}} gives 1.2.
                    // A time that Convert cannot turn into a float throws.
                    max = Mathf.Max(max, pair.Key == "time" && pair.Value != null ? System.Convert.ToSingle(pair.Value) : MaxTime(pair.Value));
                }
            }
            else if (value is object[] array)
            {
                foreach (var item in array)
                {
                    max = Mathf.Max(max, MaxTime(item));
                }
            }
            return max;
        }
    }
}
