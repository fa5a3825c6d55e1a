/*
 * Holds one level of a passive skill as an immutable value converted from a Quanonia.PassiveSkill
 * row. From replaces a null name, description or value with an empty string before calling the
 * constructor, which rejects nulls for those three. Equality and the == and != operators compare
 * every field, while the hash uses only SkillId, so all levels of one skill share a hash.
 */
using System;

namespace Assets.Scripts.Application.Cards
{
    public struct MasterPassiveSkillStep : System.IEquatable<MasterPassiveSkillStep>
    {
        public MasterPassiveSkillStep(long skillId,
                                      long level,
                                      string name,
                                      string description,
                                      long type,
                                      string value,
                                      long invokeType,
                                      long invokeValue1,
                                      long invokeValue2,
                                      long stageType,
                                      long targetStage,
                                      long invokeRate)
        {
            // These checks make name, description and value non-null on any instance built through
            // a constructor.
            if (name == null) { throw new ArgumentNullException("name"); }
            if (description == null) { throw new ArgumentNullException("description"); }
            if (value == null) { throw new ArgumentNullException("value"); }

            this.skillId = skillId;
            this.level = level;
            this.name = name;
            this.description = description;
            this.type = type;
            this.value = value;
            this.invokeType = invokeType;
            this.invokeValue1 = invokeValue1;
            this.invokeValue2 = invokeValue2;
            this.stageType = stageType;
            this.targetStage = targetStage;
            this.invokeRate = invokeRate;
        }

        public static MasterPassiveSkillStep From(Quanonia.PassiveSkill source)
        {
            if (source == null) { throw new ArgumentNullException("source"); }

            // Maps the row's fields in the same order as the constructor parameters; the numeric
            // fields are copied without checks.
            return new MasterPassiveSkillStep(
                source.id,
                source.level,
                source.name ?? String.Empty,
                source.description ?? String.Empty,
                source.type,
                source.value ?? String.Empty,
                source.invoke_type,
                source.invoke_value1,
                source.invoke_value2,
                source.stage_type,
                source.target_stage,
                source.invoke_rate
            );
        }

        public long SkillId
        {
            get { return skillId; }
        }

        public long Level
        {
            get { return level; }
        }

        /// <summary>
        /// The null fallback covers a default instance, whose fields were never set. For example,
        /// default(MasterPassiveSkillStep).Name returns an empty string rather than null.
        /// </summary>
        public string Name
        {
            get { return name ?? String.Empty; }
        }

        public string Description
        {
            // Unlike Name and Value, this returns the field as stored, so a default instance gives
            // null here.
            get { return description; }
        }

        public long Type
        {
            get { return type; }
        }

        public string Value
        {
            get { return value ?? String.Empty; }
        }

        public long InvokeType
        {
            get { return invokeType; }
        }

        public long InvokeValue1
        {
            get { return invokeValue1; }
        }

        public long InvokeValue2
        {
            get { return invokeValue2; }
        }

        /// <summary>
        /// Exposes the row's stage_type column; the property name differs from both the field name
        /// and the column name.
        /// </summary>
        public long StageValue
        {
            get { return stageType; }
        }

        public long TargetStage
        {
            get { return targetStage; }
        }

        public long InvokeRate
        {
            get { return invokeRate; }
        }

        public bool Equals(MasterPassiveSkillStep other)
        {
            // Name and Value are compared through their properties, so in a default instance a
            // null field counts as an empty string. Description is compared as stored.
            return this.SkillId == other.SkillId
                && this.Level == other.Level
                && this.Name == other.Name
                && this.Description == other.Description
                && this.Type == other.Type
                && this.Value == other.Value
                && this.InvokeType == other.InvokeType
                && this.InvokeValue1 == other.InvokeValue1
                && this.InvokeValue2 == other.InvokeValue2
                && this.StageValue == other.StageValue
                && this.TargetStage == other.TargetStage
                && this.InvokeRate == other.InvokeRate;
        }

        public override bool Equals(object obj)
        {
        	if (ReferenceEquals(obj, null)) { return false; }
            if (!(obj is MasterPassiveSkillStep)) { return false; }

            // Delegates to the typed Equals after unboxing, keeping both overloads in agreement.
            return ((MasterPassiveSkillStep)obj).Equals(this);
        }

        public override int GetHashCode()
        {
            // Hashing only SkillId stays consistent with Equals, because equal steps always share
            // a SkillId. Different levels of one skill collide: levels 1 and 2 of skill 100 both
            // take the hash of 100.
            return this.SkillId.GetHashCode();
        }

        public override string ToString()
        {
            // Shows only the skill id and level; the other fields stand behind the ellipsis.
            return String.Format("(SkillId: {0}, Level: {1}, ...)", this.SkillId, this.Level);
        }

        public static bool operator ==(MasterPassiveSkillStep left, MasterPassiveSkillStep right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(MasterPassiveSkillStep left, MasterPassiveSkillStep right)
        {
            return !(left == right);
        }

        private readonly long skillId;
        private readonly long level;
        private readonly string name;
        private readonly string description;
        private readonly long type;
        private readonly string value;
        private readonly long invokeType;
        private readonly long invokeValue1;
        private readonly long invokeValue2;
        private readonly long stageType;
        private readonly long targetStage;
        private readonly long invokeRate;
    }
}
