// Stand-in for the Spine runtime's skeleton model (Spine namespace): skeleton data with its bones,
// slots and animation lengths, and the posed skeleton. Nothing is drawn; there is no art here, so a
// skeleton has only the bones, slots and animations its data is given.
using System;
using System.Collections.Generic;

namespace Spine
{
    /// <summary>A list whose backing array is open to callers, as Spine's is.</summary>
    public class ExposedList<T>
    {
        public T[] Items = new T[0];
        public int Count;

        public void Add(T item)
        {
            if (Count == Items.Length)
            {
                Array.Resize(ref Items, Math.Max(4, Count * 2));
            }
            Items[Count++] = item;
        }
    }

    public class Attachment
    {
        public Attachment(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class Bone
    {
        public Bone(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
        public float worldX;
        public float worldY;
        public float scaleX = 1f;
        public float scaleY = 1f;
        public float WorldRotationX { get; set; }
    }

    public class Slot
    {
        public Slot(string name, Attachment setupAttachment)
        {
            Name = name;
            SetupAttachment = setupAttachment;
            attachment = setupAttachment;
        }

        public string Name { get; private set; }
        public Attachment SetupAttachment { get; private set; }
        public Attachment attachment;

        /// <summary>The attachments this slot can show, by name.</summary>
        public readonly Dictionary<string, Attachment> Attachments = new Dictionary<string, Attachment>();
    }

    public class Animation
    {
        public Animation(string name, float duration)
        {
            Name = name;
            Duration = duration;
        }

        public string Name { get; private set; }
        public float Duration { get; private set; }
    }

    /// <summary>What a skeleton is made of: bone and slot names, and the animations with their lengths.</summary>
    public class SkeletonData
    {
        public readonly List<string> BoneNames = new List<string>();
        public readonly List<Slot> Slots = new List<Slot>();
        public readonly List<Animation> Animations = new List<Animation>();

        public int FindSlotIndex(string slotName)
        {
            return Slots.FindIndex(slot => slot.Name == slotName);
        }

        public Animation FindAnimation(string animationName)
        {
            return Animations.Find(animation => animation.Name == animationName);
        }
    }

    public class Skeleton
    {
        public Skeleton(SkeletonData data)
        {
            this.data = data;
            foreach (var name in data.BoneNames)
            {
                bones.Add(new Bone(name));
            }
            foreach (var slotData in data.Slots)
            {
                var slot = new Slot(slotData.Name, slotData.SetupAttachment);
                foreach (var pair in slotData.Attachments)
                {
                    slot.Attachments[pair.Key] = pair.Value;
                }
                slots.Add(slot);
            }
        }

        public readonly SkeletonData data;
        public readonly ExposedList<Bone> bones = new ExposedList<Bone>();
        public readonly ExposedList<Slot> slots = new ExposedList<Slot>();

        public Bone FindBone(string boneName)
        {
            for (var i = 0; i < bones.Count; i++)
            {
                if (bones.Items[i].Name == boneName)
                {
                    return bones.Items[i];
                }
            }
            return null;
        }

        public Attachment GetAttachment(string slotName, string attachmentName)
        {
            var index = data.FindSlotIndex(slotName);
            return index >= 0 && slots.Items[index].Attachments.TryGetValue(attachmentName, out var attachment) ? attachment : null;
        }

        public void SetSlotAttachmentToSetupPose(int slotIndex)
        {
            slots.Items[slotIndex].attachment = slots.Items[slotIndex].SetupAttachment;
        }
    }
}
