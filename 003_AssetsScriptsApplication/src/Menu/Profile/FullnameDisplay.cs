/*
 * Defines Fullname, a value type of first and last name whose null parts read as empty strings,
 * and FullnameDisplay, which shows one in a UI Text. SetValue stores the name in a reactive
 * property, and the Awake subscription formats it with the localised "LabelPlayerFullNameFormat"
 * template.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.Menu.Profile
{
    public struct Fullname : System.IEquatable<Fullname>
    {
        private readonly string firstName;
        private readonly string lastName;

        public Fullname(string firstName, string lastName)
        {
            this.firstName = firstName;
            this.lastName = lastName;
        }

        public string FirstName
        {
            // Null and empty count as equal: new Fullname(null, "A") equals new Fullname("", "A")
            // and hashes the same, because Equals and GetHashCode both read these properties.
            get { return this.firstName ?? string.Empty; }
        }

        public string LastName
        {
            get { return this.lastName ?? string.Empty; }
        }

        public override string ToString()
        {
            // The last name comes first, with no separator: last "B" and first "A" give "BA".
            return string.Format("{0}{1}", this.LastName, this.FirstName);
        }

        #region IEquatable

        public override int GetHashCode()
        {
            // With XOR, swapped parts hash alike: ("A","B") and ("B","A") match here, though
            // Equals still tells them apart.
            return this.FirstName.GetHashCode()
                ^ this.LastName.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is Fullname && Equals((Fullname)obj);
        }

        public bool Equals(Fullname other)
        {
            return FirstName == other.FirstName && LastName == other.LastName;
        }

        public static bool operator ==(Fullname left, Fullname right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(Fullname left, Fullname right)
        {
            return !(left == right);
        }

        #endregion
    }

    public class FullnameDisplay : MonoBehaviour
    {
        [SerializeField]
        private Text label;
        private readonly ReactiveProperty<Fullname> current = new ReactiveProperty<Fullname>();


        private void Awake()
        {
            this.current
                .AddTo(this)
                .Subscribe(x => SetText(MakeText(x)))
                .AddTo(this);
        }

        private void SetText(string value)
        {
            if (this.label != null)
            {
                this.label.text = value;
            }
        }

        private static string MakeText(Fullname fullname)
        {
            string template;
            if (I2.Loc.LocalizationManager.TryGetTermTranslation("LabelPlayerFullNameFormat", out template))
            {
                // Here the template decides the order: {0} is the first name and {1} is the last
                // name.
                return string.Format(template, fullname.FirstName, fullname.LastName);
            }
            // When the term has no translation, the label is cleared.
            return string.Empty;
        }

        public void SetValue(Fullname fullname)
        {
            this.current.Value = fullname;
        }
    }
}
